/*
 * Role names as string constants; the values contain spaces, and INSTRUCTOR's value differs from
 * its name.
 */
namespace Valvovia.Shared.Constants
{
    public static class Roles
    {
        public const string SUPER_ADMIN = "SUPER ADMIN";
        public const string ADMIN = "ADMIN";
        public const string ADMIN_FORMATION = "ADMIN FORMATION";
        public const string INSTRUCTOR = "MONITEUR FORMATION";
    }
}
