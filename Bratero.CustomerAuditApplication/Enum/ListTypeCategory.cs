namespace Bratero.CustomerAuditApplication.Enum
{
    /// <summary>
    /// Checklist list types that the home lists treat apart, by their ListTypeCodeValueId.
    /// </summary>
    public enum ListTypeCategory
    {
        /// <summary>
        /// Ad hoc lists: left out of the manager's home lists and not opened from them (the
        /// list-type id 111 that ChecklistsHomeProperties does not load).
        /// </summary>
        AdHoc = 111
    }
}
