/*
 * Returns the list of role strings granted access to an action name.
 */
using System;
using System.Collections.Generic;

namespace AAACommon.Interface
{
    public interface IAccessProvider
    {
        List<String> GetRoleAccess(string actionName);

    }
}
