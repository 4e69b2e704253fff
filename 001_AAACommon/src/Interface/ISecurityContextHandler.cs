/*
 * Exposes the current operator's numeric ID and name, both read-only.
 */
namespace AAACommon.Interface
{
    public interface ISecurityContextHandler
    {
        int OperatorId { get; }
        string OperatorName { get; }
    }
}
