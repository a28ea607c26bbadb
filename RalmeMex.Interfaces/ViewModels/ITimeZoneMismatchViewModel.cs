/*
 * Declares a time-zone-mismatch view model that adds only an appearing command to IViewModelBase.
 */
using Prism.Commands;

namespace RalmeMex.Interfaces.ViewModels
{
    public interface ITimeZoneMismatchViewModel : IViewModelBase
    {

        DelegateCommand OnAppearingCommand { get; set; }
    }
}
