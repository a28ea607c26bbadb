namespace RalmeMex.Interfaces.ViewModels
{
    /// <summary>
    /// Help dialog of a checklist question.
    /// </summary>
    public interface IQuestionHelpDialogViewModel : IViewModelBase
    {
    }
}
