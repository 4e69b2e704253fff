/*
 * Returns every object of one domain type as a plain enumerable.
 */
using System.Collections.Generic;

namespace AAACommon.Interface
{
    public interface IDomainAccess
    {
        IEnumerable<object> GetDomains(string domainType);
    }
}
