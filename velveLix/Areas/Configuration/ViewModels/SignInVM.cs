/*
 * Carries a user Id, a status and a domain-login flag, with no validation attributes.
 */
using static velveLix.Classess.Consts;

namespace velveLix.Areas.Configuration.ViewModels
{
    public class SignInVM
    {
        public string Id { get; set; }
        public UserStatus Status { get; set; }
        public bool ActiveDirectoryLogin { get; set; }
    }
}
