/*
 * One role row in a group's role list, with a Checked flag and an OrderNo that may be null.
 */
namespace velveLix.Areas.Configuration.ViewModels
{
    public class GroupRoleVM
    {
        public string Id { get; set; }
        public string Section { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }

        public bool Checked { get; set; }
        public int? OrderNo { get; set; }
    }
}
