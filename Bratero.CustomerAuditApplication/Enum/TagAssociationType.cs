namespace Bratero.CustomerAuditApplication.Enum
{
    /// <summary>
    /// What a tag is attached to, as the tag templates store it (the mappers pass 1, 2 and 3).
    /// </summary>
    public enum TagAssociationType
    {
        CHECKLIST = 1,
        QUESTION = 2,
        CORRECTIVEACTION = 3
    }
}
