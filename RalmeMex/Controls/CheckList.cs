using System.Linq;
using Xamarin.Forms;

namespace RalmeMex.Controls
{
    /// <summary>
    /// A filter group: a check box (first child) above the list of its options (second child).
    /// </summary>
    public class CheckList : StackLayout
    {
        /// <summary>
        /// Unchecks the box and clears the list's selection.
        /// </summary>
        public void CleanCheckboxAndList()
        {
            if (Children.ElementAtOrDefault(0) is CheckBox checkBox)
            {
                checkBox.IsChecked = false;
            }
            if (Children.ElementAtOrDefault(1) is ListView listView)
            {
                listView.SelectedItem = null;
            }
        }
    }
}
