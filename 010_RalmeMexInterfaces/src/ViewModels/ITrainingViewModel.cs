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
    }
}
