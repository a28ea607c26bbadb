namespace RalmeMex.Common
{
    /// <summary>
    /// PrimaryKey is 0, which is also the default value. Every other value names a key that the
    /// repositories look up in their foreign key column.
    /// </summary>
    public enum StorageKeyType
    {
        PrimaryKey = 0,
        ForeignKey = 1,
        None,
        InstanceId,
        DeviceId,
        ParentKey,
        Sqlite,
        Firebase,
        ProductPK
    }
}
