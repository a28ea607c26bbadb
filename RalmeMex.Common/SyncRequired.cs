/*
 * NA is 0, so a default value reads as not applicable.
 */
namespace RalmeMex.Common
{
    public enum SyncRequired
    {
        NA = 0,
        Yes = 1,
        No = 2
    }
}
