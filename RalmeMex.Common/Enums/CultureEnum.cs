/*
 * Lists two cultures from 1, so a default zero matches neither.
 */
namespace RalmeMex.Common.Enums
{
    public enum CultureEnum
    {
        enUS = 1,
        esMX = 2
    }
}
