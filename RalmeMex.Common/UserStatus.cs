/*
 * ACTIVE is 0, so a default value reads as active.
 */
namespace RalmeMex.Common
{
    public enum UserStatus
    {
        ACTIVE = 0,
        STAGED = 1,
        DEPROVISIONED = 2,
        PROVISIONED = 3,
        Inactive = 4,
        Incomplete = 5
    }
}
