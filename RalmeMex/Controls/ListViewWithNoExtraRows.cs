/*
 * A ListView that only switches on RecycleElement cell caching.
 */
using Xamarin.Forms;

namespace RalmeMex.Controls
{
    public class ListViewWithNoExtraRows : ListView
    {
        public ListViewWithNoExtraRows() : base(ListViewCachingStrategy.RecycleElement)
        {
        }
    }
}
