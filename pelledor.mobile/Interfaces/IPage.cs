namespace pelledor.mobile.Interfaces
{
    /// <summary>
    /// Marks the pages that the page service can create and show.
    /// </summary>
    public interface IPage
    {
    }
}
