namespace velveLix.Classess
{
    /// <summary>
    /// Describes one context-menu entry by area, controller and action, so a view can build a link
    /// from it. The constructor takes every value in that order, and there are no setters with
    /// defaults.
    /// </summary>
    public class ContextMenu
    {
        /// <summary>
        /// Identyfikator ContextMenu.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// Tytuł wyświetlany w ContextMenu.
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Nazwa obszaru.
        /// </summary>
        public string Area { get; set; }

        /// <summary>
        /// Nazwa kontrolera.
        /// </summary>
        public string Controller { get; set; }

        /// <summary>
        /// Nazwa akcji.
        /// </summary>
        public string Action { get; set; }

        /// <summary>
        /// Konstruktor ContextMenu.
        /// </summary>
        public ContextMenu(string id, string title, string area, string controller, string action)
        {
            // Values are stored as given, with no null or empty check.
            Id = id;
            Title = title;
            Area = area;
            Controller = controller;
            Action = action;
        }
    }

}
