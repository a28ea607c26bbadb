/*
 * Declares a training view model that loads asynchronously for a given Department and handles item
 * selection.
 */
using System.Threading.Tasks;
using RalmeMex.Models;

namespace RalmeMex.Interfaces.ViewModels
{
    public interface IDepartmentTrainingViewModel
    {
        Task OnLoadInitialization(Department department);
        void OnTrainingItemSelected(object sender);
    }
}
