/*
 * Declares a single parameterless, void Hide operation.
 */
namespace pelledor.mobile.Services.Keyboard
{
    public interface IKeyboardService
    {
        void Hide();
    }
}
