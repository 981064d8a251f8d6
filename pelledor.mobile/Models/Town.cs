namespace pelledor.mobile.Models
{
    /// <summary>
    /// A town of the sign-up list. Code 0 is the "select a town" prompt, not a town.
    /// </summary>
    public class Town
    {
        public int Code { get; set; }
        public string Name { get; set; }
    }
}
