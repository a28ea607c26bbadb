/*
 * Declares a user list view model with an asynchronous GetStoreUsers, a plain Users list beside an
 * observable FilteredUsers collection, a SelectedUser, and methods to navigate to or update a
 * user.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using RalmeMex.Models;

namespace RalmeMex.Interfaces.ViewModels
{
    public interface IUserHomeViewModel : IViewModelBase
    {
        Task GetStoreUsers();
        List<EBXUser> Users { get; set; }
        ObservableCollection<EBXUser> FilteredUsers { get; set; }
        EBXUser SelectedUser { get; set; }
        void NavigateToSelectedOktaUser();
        void NavigateToSelectedUser();
        void UpdateOktaUser();
    }
}
