/*
 * Declares a view model holding one selected EBXUser on top of IViewModelBase.
 */
using RalmeMex.Common;
using RalmeMex.Models;

namespace RalmeMex.Interfaces.ViewModels
{
    public interface IUserDetailsViewModel : IViewModelBase
    {
        EBXUser SelectedUser { get; set; }

    }
}
