/*
 * An online session's identifier and its usage in kilobytes, as the account service returns it.
 */
namespace AAACommon.Dto
{
    public class SessionDto
    {
        public string SessionId { get; set; }
        public long UsageKB { get; set; }
    }
}
