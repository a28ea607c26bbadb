namespace RalmeMex.ViewModels
{
    /// <summary>
    /// One entry of the drop-down menu that every view model exposes through
    /// BaseViewModel.DropDownMenuOption.
    /// </summary>
    public class DropDownMenuOption
    {
    }
}
