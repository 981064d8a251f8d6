namespace pelledor.mobile.Interfaces
{
    /// <summary>
    /// Marks the filter models that list view models pass to their load delegate.
    /// </summary>
    public interface IFilterModel
    {
    }
}
