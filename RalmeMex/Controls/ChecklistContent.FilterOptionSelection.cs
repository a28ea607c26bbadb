/*
 * Handles a checkbox toggle in one of the checklist groups under "ChildList": it stores the new
 * state on the bound filter option and scrolls that group's list to its selected item. When the
 * box was checked, every other group is cleared and pushed to the end. Each child of "ChildList"
 * must be a StackLayout whose first child is a CheckList holding the checkbox and then the
 * ListView.
 */
using RalmeMex.Models;
using RalmeMex.ViewModels;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Controls
{
    public partial class ChecklistContent : ContentView
    {
        public void UncheckChildrenIfNotSelected(object sender, ToggledEventArgs e)
        {
            var horizontalStackLayout = this.FindByName<StackLayout>("ChildList");
            var checkBox = sender as CheckBox;
            // If the binding context is not an IndividualFilterOption, no state is stored, but the
            // loop still runs.
            var listViewItemSelected = checkBox?.BindingContext as IndividualFilterOption;

            if (listViewItemSelected != null)
            {
                listViewItemSelected.IsSelected = e.Value;
            }

            int count = horizontalStackLayout.Children.Count();

            for (int i = 0; i < count; ++i)
            {
                var stackLayout = (StackLayout)horizontalStackLayout.Children.ElementAt(i);
                var checkList = (CheckList)stackLayout.Children.ElementAt(0);
                // The owning group is found by reference equality with its first child, the
                // checkbox.
                var isCurrentItem = checkList.Children.ElementAt(0) == checkBox;

                if (isCurrentItem)
                {
                    var listView = (ListView)checkList.Children.ElementAt(1);
                    var first = listView.SelectedItem as IndividualFilterOption;
                    listView.ScrollTo(first, ScrollToPosition.Start, false);
                }

                //Skip the current check box, and do nothing when the current one was unchecked.
                if (isCurrentItem || !e.Value)
                {
                    continue; 
                }

                //Uncheck the others 
                checkList.CleanCheckboxAndList();
                // Reached only when a box was checked and this group is not the toggled one.
                stackLayout.HorizontalOptions = LayoutOptions.End;
            }
        }

        #region properties

        public List<ItemGroupViewModel> ItemGroup { get; set; }

        #endregion
    }
}
