/*
 * Shared string constants: URI claim types for customer id, username, role and server location,
 * plus a loopback address and agent label that fit the authentication contract's clientIP and
 * userAgent strings.
 */
namespace AuthCommon
{
    public static class Consts
    {
        public const string CustomerIdClaimType = "http://www.provider.example/claims/customers/id";
        public const string UsernameClaimType = "http://www.provider.example/claims/Username/id";
        public const string UserRoleClaimType = "http://www.provider.example/claims/Users/Role";
        public const string CustomerServerLocationClaimType = "http://www.provider.example/claims/server/location";

        public const string SystemLocalIP = "127.0.0.1";
        public const string SystemLocalAgent = "Local Agent";
    }
}
