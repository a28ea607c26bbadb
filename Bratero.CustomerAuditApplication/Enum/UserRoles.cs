namespace Bratero.CustomerAuditApplication.Enum
{
    /// <summary>
    /// Permission names that give a signed-in user the manager or the associate role.
    /// </summary>
    public enum UserRoles
    {
        BRATERO_MG365_RETAILMANAGER,
        BRATERO_MG365_RETAILASSOCIATE
    }
}
