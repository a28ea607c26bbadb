/*
 * Holds the message text for a table with no foreign key.
 */
namespace RalmeMex.Common
{
    public static class StorageExceptions
    {
        public const string ForiegnKeyNotAssigned = "No foriegn key assigned for this table.";
    }
}
