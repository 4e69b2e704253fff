/*
 * Holds a city's numeric id and name.
 */
namespace AAACommon.Dto
{
    public class CityWSO
    {
        public long id { get; set; }
        public string name { get; set; }
    }
}
