namespace RalmeMex.Models
{
    /// <summary>
    /// One option of a filter group in the checklist content; IsSelected follows its check box.
    /// </summary>
    public class IndividualFilterOption
    {
        public bool IsSelected { get; set; }
    }
}
