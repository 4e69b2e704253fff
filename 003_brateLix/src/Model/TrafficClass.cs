/*
 * The traffic classes that the app shows; any class the account service reports beyond these
 * counts as All.
 */
namespace brateLix.Model
{
    public enum TrafficClass
    {
        All,
        Internet,
        Iran,
        WelvebexLand
    }
}
