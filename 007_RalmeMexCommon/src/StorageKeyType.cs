namespace RalmeMex.Common
{
    /// <summary>
    /// PrimaryKey is 0, which is also the default value.
    /// </summary>
    public enum StorageKeyType
    {
        PrimaryKey = 0,
        ForeignKey = 1
    }
}
