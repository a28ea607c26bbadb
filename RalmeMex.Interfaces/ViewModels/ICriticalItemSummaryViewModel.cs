/*
 * Declares the state behind a critical-item summary: overdue and open counts, headers and
 * CriticalItemCorrectiveAction lists, an unread count, a selected tab index, and a method that
 * loads one chosen item. It does not extend IViewModelBase, so it carries no loader or
 * navigation-service members.
 */
using System.Collections.Generic;
using RalmeMex.Models;

namespace RalmeMex.Interfaces.ViewModels
{
    /// <summary>
    /// Critical Item Summary viewmodel abstraction
    /// </summary>
    public interface ICriticalItemSummaryViewModel
    {

        int OverdueItemsCount { get; set; }

        int OpenItemsCount { get; set; }

        int UnreadCriticalItemCount { get; set; }

        string OverdueHeader { get; set; }

        string OpenHeader { get; set; }

        List<CriticalItemCorrectiveAction> OverdueCriticalItemList { get; set; }

        List<CriticalItemCorrectiveAction> OpenCriticalItemList { get; set; }

        int SelectedTabIndex { get; set; }

        void LoadSelectedCriticalItem(CriticalItemCorrectiveAction selectedItem);
    }
}
