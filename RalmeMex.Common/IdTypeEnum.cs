/*
 * Identifier kinds without explicit values, so WIN is 0 and USERID is 1.
 */
namespace RalmeMex.Common
{
    public enum IdTypeEnum
    {
        WIN,
        USERID
    }
}
