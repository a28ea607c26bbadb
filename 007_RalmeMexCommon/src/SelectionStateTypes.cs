namespace RalmeMex.Common
{

    /// <summary>
    /// Values start at 1, so the default value 0 matches no member.
    /// </summary>
    public enum SelectionStateTypes
    {
        None = 1,
        IsDefaultToSelected = 2,
        IsRequireSelected = 3,
        IsAppendWithTemperatureDifferential = 4
    }
}
