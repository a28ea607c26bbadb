/*
 * Entry subclass that adds no behaviour; its empty constructor only runs the base one.
 */
using Xamarin.Forms;

namespace RalmeMex.Controls
{
    public class CustomEntry : Entry
    {
        public CustomEntry()
        {
        }
    }
}
