using System.Collections.Generic;
using System.Threading.Tasks;

namespace RalmeMex.Interfaces.ViewModels
{
    /// <summary>
    /// Contract for a help page chosen by file name and title.
    /// </summary>
    public interface ITrainingViewModel
    {
        string HelpFileName { get; set; }
        string HelpPageTitle { get; set; }
        Task OnLoadInitialization();

        /// <summary>
        /// The help and training pages listed, and the one picked.
        /// </summary>
        List<Models.Department> Trainings { get; set; }
        Models.Department SelectedTraining { get; set; }
    }
}
