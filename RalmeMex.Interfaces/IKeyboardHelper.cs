/*
 * Exposes one call that hides the on-screen keyboard.
 */
namespace RalmeMex.Interfaces
{
    public interface IKeyboardHelper
    {
        void HideKeyboard();
    }
}
