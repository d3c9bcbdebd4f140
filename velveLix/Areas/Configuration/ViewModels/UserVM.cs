/*
 * User edit form with Polish messages covering identity, group, contact, status and password, plus
 * GroupList, StatusList and PasswordPolicyDescription for the view. Password is required here, so
 * every submit that passes validation includes one.
 */
using Microsoft.AspNetCore.Mvc.Rendering;

using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using static velveLix.Classess.Consts;
using velveLix.ViewModels;

namespace velveLix.Areas.Configuration.ViewModels
{
    public class UserVM : ItemVM
    {
        [Display(Name = "Identyfikator")]
        [Required(ErrorMessage = "Pole {0} jest wymagane")]
        public string UserName { get; set; }

        /// <summary>
        /// GroupId is the required key; Group shares its label but has no attribute, so group
        /// validation rests on GroupId alone.
        /// </summary>
        [Display(Name = "Grupa")]
        [Required(ErrorMessage = "Pole {0} jest wymagane")]
        public string GroupId { get; set; }

        [Display(Name = "Grupa")]
        public GroupVM Group { get; set; }

        [Display(Name = "Nazwa")]
        [Required(ErrorMessage = "Pole {0} jest wymagane")]
        public string Name { get; set; }

        /// <summary>
        /// EmailAddress accepts null, so Required is what rejects a missing address; together they
        /// demand a present, well-formed value.
        /// </summary>
        [EmailAddress]
        [Display(Name = "E-Mail")]
        [Required(ErrorMessage = "Pole {0} jest wymagane")]
        public string Email { get; set; }

        /// <summary>
        /// A non-nullable enum always has a value, so [Required] never fails here; an unset Status
        /// is the enum default.
        /// </summary>
        [Display(Name = "Status")]
        [Required(ErrorMessage = "Pole {0} jest wymagane")]
        public UserStatus Status { get; set; }

        [Display(Name = "Konto domenowe")]
        public bool ActiveDirectoryLogin { get; set; }

        [Required(ErrorMessage = "Pole {0} jest wymagane")]
        [DataType(DataType.Password)]
        [Display(Name = "Hasło")]
        public string Password { get; set; }

        /// <summary>
        /// Compare uses Equals, so two nulls pass, while "abc" against an empty confirmation fails.
        /// </summary>
        [DataType(DataType.Password)]
        [Display(Name = "Ponów hasło")]
        [Compare("Password", ErrorMessage = "Pole hasło i ponowne hasło są różne.")]
        public string ConfirmPassword { get; set; }

        /// <summary>
        /// These choice lists carry no attributes, so a null list passes validation.
        /// </summary>
        public IList<GroupVM> GroupList { get; set; }
        public IList<ComboBoxVM<int, string>> StatusList { get; set; }
        public List<string> PasswordPolicyDescription { get; set; }
    }
}
