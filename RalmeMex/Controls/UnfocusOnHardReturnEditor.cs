/*
 * Editor subclass with an empty constructor and no added behavior.
 */
using Xamarin.Forms;

namespace RalmeMex.Controls
{
    public class UnfocusOnHardReturnEditor: Editor
    {
        public UnfocusOnHardReturnEditor()
        {
        }
    }
}
