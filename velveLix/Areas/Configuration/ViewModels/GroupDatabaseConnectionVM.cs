/*
 * One connection row in a group's checklist; Id and Checked have public setters, while the
 * descriptive fields can only be set from within this assembly.
 */
namespace velveLix.Areas.Configuration.ViewModels
{
    public class GroupDatabaseConnectionVM
    {
        public int Id { get; set; }
        public bool Checked { get; set; }
        public string Identifier { get; internal set; }
        public string Server { get; internal set; }
        public string Name { get; internal set; }
    }
}
