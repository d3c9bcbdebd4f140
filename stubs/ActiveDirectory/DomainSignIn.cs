// Stand-in for the domain (Active Directory) sign-in service that checks the password of a domain
// account. No domain can be reached here: every check is refused.
namespace velveLix.Stubs
{
    public static class DomainSignIn
    {
        /// <summary>
        /// Always false: the domain that would check the password is not rebuilt.
        /// </summary>
        public static bool CheckPassword(string userName, string password)
        {
            return false;
        }
    }
}
