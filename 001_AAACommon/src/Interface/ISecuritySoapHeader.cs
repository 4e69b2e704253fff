/*
 * Lets a class carry a readable and writable SecurityHeader with operator and role data.
 */
namespace AAACommon.Interface
{
    public interface ISecuritySoapHeader
    {
        SecurityHeader AuthorizationHeader { get; set; }
    }
}
