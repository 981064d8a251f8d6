using System.Collections.ObjectModel;

namespace pelledor.mobile.Models
{
    /// <summary>
    /// A titled group of items for a grouped list.
    /// </summary>
    public class ListGroupHeader<T> : ObservableCollection<T>
    {
        public string Title { get; set; }
    }
}
