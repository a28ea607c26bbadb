using RalmeMex.Models;

namespace RalmeMex.Interfaces.ViewModels
{

    /// <summary>
    /// Defines the <see cref="ICommentsViewModel" />
    /// </summary>
    public interface ICommentsViewModel : IViewModelBase
    {
        /// <summary>
        /// Gets or sets the SelectedQuestion
        /// </summary>
        ChecklistQuestion SelectedQuestion { get; set; }

        /// <summary>
        /// Gets or sets the SelectedChecklist
        /// </summary>
        Checklist SelectedChecklist { get; set; }

        /// <summary>
        /// The OnLoadInitializations
        /// </summary>
        /// <param name="checklist">The checklist<see cref="Checklist"/></param>
        void OnLoadInitializations(Checklist checklist);

        /// <summary>
        /// Attaches a saved image to the comment.
        /// </summary>
        void UpdateImageForComment(string filename, string physicalPath);
    }
}
