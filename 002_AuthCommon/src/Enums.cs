/*
 * Enumerations shared by the authentication contracts, nested in a static class so callers write
 * Enums.Roles, Enums.LogTypes and so on.
 */
namespace AuthCommon
{
    public static class Enums
    {
        /// <summary>
        /// Every member here has an explicit value, so adding or reordering members does not
        /// renumber existing ones; None is 0, which is what an unassigned field of this type holds.
        /// </summary>
        public enum AuthenticationAuditType
        {
            None = 0,
            AddCustomer = 1,
            Login = 2,
            Logout = 3,
            SessionTimout = 4,
            ChangePassword = 5,
            RecoverPassword = 6,
            ChangePasswordFormat = 7,
            UnlockUser = 8,
            ResetPassword = 9,
            ChangeUserName = 10
        }

        public enum ExceptionType
        {
            UserNotFound = 0,
            IncorrectPassword = 1,
            IncorrectUsernameOrPassword = 2,
            InvalidToken = 3,
            ChangePasswordFormat = 4,
            CreateUserError = 5,
            ChangePasswordError = 6
        }

        public enum LogTypes
        {
            Debug = 0,
            Error = 1,
            Fatal = 2,
            Info = 3,
            Warn = 4
        }

        public enum Roles
        {
            User = 0
        }

        public enum ServerLocations
        {
            DefaultServer = 0,
            ProvinceServer = 1
        }
    }
}
