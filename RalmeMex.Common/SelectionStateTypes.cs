/*
 * Lists the states a selection can have, each pinned to an explicit number from 1 to 17 so a value
 * keeps its meaning across builds.
 */
namespace RalmeMex.Common
{

    /// <summary>
    /// Values start at 1, so the default value 0 matches no member.
    /// </summary>
    public enum SelectionStateTypes
    {
        /// <summary>
        /// None is 1 rather than 0, so an unset value differs from None.
        /// </summary>
        None = 1,
        IsDefaultToSelected = 2,
        IsRequireSelected = 3,
        IsAppendWithTemperatureDifferential = 4,
        Consequence = 5,
        Default = 6,
        Deletable = 7,
        Editable = 8,
        Neutral = 9,
        NotApplicable = 10,
        OnlyRead = 11,
        OptionOptionalCustomerProtocolUpdate = 12,
        OptionRequiresCustomerProtocolUpdate = 13,
        OptionRequiresProtocolCorrection = 14,
        OtherFreeText = 15,
        Received = 16,
        SelectionWithUserInput = 17
    }
}
