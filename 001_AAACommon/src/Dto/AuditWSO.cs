/*
 * Named in the service interfaces; no caller reads a member of it yet.
 */
namespace AAACommon.Dto
{
    public class AuditWSO
    {
    }
}
