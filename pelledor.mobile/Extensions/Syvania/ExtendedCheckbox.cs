using System;
using Xamarin.Forms;

namespace pelledor.mobile.Extensions.Syvania
{
    /// <summary>
    /// A check box carrying the id of the item it stands for, read back in its CheckedChanged
    /// handler.
    /// </summary>
    public class ExtendedCheckbox : CheckBox
    {
        public static readonly BindableProperty CustomIdProperty =
            BindableProperty.Create(nameof(CustomId), typeof(Guid), typeof(ExtendedCheckbox), Guid.Empty);

        public Guid CustomId
        {
            get => (Guid)GetValue(CustomIdProperty);
            set => SetValue(CustomIdProperty, value);
        }
    }
}
