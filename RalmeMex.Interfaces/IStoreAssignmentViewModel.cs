/*
 * Store assignment view model in which the user enters a location number and filters service
 * locations. Events signal connectivity, assignment and forced-upgrade conditions.
 */
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Prism.Commands;
using System;
using System.Collections.Generic;

namespace RalmeMex.Interfaces
{
    public interface IStoreAssignmentViewModel : IViewModelBase
    {
        event EventHandler ConnectivityError;

        event EventHandler StoreAssignmentError;

        event EventHandler ForceUpgrade;

        string LocationNumber { get; set; }

        List<ServiceLocation> StoreLocationDetails { get; set; }

        bool IsContinueEnabled { get; set; }

        void AddFilter(string aInput);

        /// <summary>
        /// Loads the stores between a start index and an end index.
        /// </summary>
        void LoadMoreStores(int startindex, int endindex);

        DelegateCommand<object> ItemAppearingCommand { get; }
    }
}
