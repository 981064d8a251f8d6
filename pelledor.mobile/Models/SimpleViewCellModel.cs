using System;

namespace pelledor.mobile.Models
{
    /// <summary>
    /// One row of a navigation menu: its label and icon, and the page it opens with the page's
    /// constructor arguments.
    /// </summary>
    public class SimpleViewCellModel
    {
        public string Text { get; set; }
        public string Image { get; set; }
        public Type PageType { get; set; }
        public object[] Params { get; set; }
        public bool RequireLocationPermission { get; set; }
        /// <summary>
        /// Marks the menu's leading entry, which the page shows apart from the other rows.
        /// </summary>
        public bool IsHome { get; set; }
    }
}
