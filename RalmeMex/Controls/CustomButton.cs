/*
 * A Button subclass adding no members, so it behaves like Xamarin.Forms Button.
 */
using Xamarin.Forms;
namespace RalmeMex.Controls
{
    public class CustomButton : Button
    {
        public CustomButton()
        {
           
        }
    }
}
