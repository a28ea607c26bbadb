namespace RalmeMex.ViewModels
{
    /// <summary>
    /// A group of items shown by the checklist content control (ChecklistContent.ItemGroup).
    /// </summary>
    public class ItemGroupViewModel
    {
    }
}
