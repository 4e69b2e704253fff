/*
 * Ties one radius attribute name and value to a username.
 */
namespace AAACommon.Dto
{
    public class RadiusAttributeWSO
    {
        public string attribute { get; set; }
        public string value { get; set; }
        public string username { get; set; }
    }
}
