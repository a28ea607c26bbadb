namespace RalmeMex.Converters
{
    /// <summary>
    /// A critical item that is done is green; one still open is red, as for checklist compliance.
    /// </summary>
    public class CriticalItemStatusColorConverter : ChecklistComplianceColorConverter
    {
    }
}
