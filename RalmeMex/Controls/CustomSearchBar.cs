/*
 * A SearchBar subclass that adds no members or behaviour of its own.
 */
using Xamarin.Forms;

namespace RalmeMex.Controls
{
    public class CustomSearchBar : SearchBar
    {

        public CustomSearchBar()
        {
        }
    }
}
