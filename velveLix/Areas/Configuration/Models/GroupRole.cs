/*
 * Join entity linking one group to one application role by their string ids.
 */
namespace velveLix.Areas.Configuration.Models
{
    public class GroupRole
    {
        public string GroupId { get; set; }
        public virtual Group Group { get; set; }

        public string ApplicationRoleId { get; set; }
        public virtual ApplicationRole ApplicationRole { get; set; }
    }
}
