using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace pelledor.mobile.Behaviors
{
    /// <summary>
    /// Shows the entry's text in red while it is not a valid e-mail address.
    /// </summary>
    public class EmailValidatorBehavior : Behavior<Entry>
    {
        /// <summary>
        /// Something before a single @, and a domain with at least one dot, no spaces anywhere.
        /// </summary>
        private static readonly Regex EmailRegex = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]+$");

        public static bool IsValid(string email)
        {
            return EmailRegex.IsMatch(email);
        }

        protected override void OnAttachedTo(Entry bindable)
        {
            bindable.TextChanged += OnEntryTextChanged;
            base.OnAttachedTo(bindable);
        }

        protected override void OnDetachingFrom(Entry bindable)
        {
            bindable.TextChanged -= OnEntryTextChanged;
            base.OnDetachingFrom(bindable);
        }

        private void OnEntryTextChanged(object sender, TextChangedEventArgs e)
        {
            ((Entry)sender).TextColor = IsValid(e.NewTextValue ?? string.Empty) ? Color.Default : Color.Red;
        }
    }
}
