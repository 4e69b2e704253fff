/*
 * Pairs a city name with its count of online sessions.
 */
namespace AAACommon.Dto
{
    public class CityOnlineSessionWSO
    {
        public string CityName { get; set; }
        public int OnlineSessionCount { get; set; }
    }
}
