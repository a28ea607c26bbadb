/*
 * Photo requirement levels numbered 1 to 12. Names are case-sensitive, so None (1) and NONE (5)
 * are separate values.
 */
namespace RalmeMex.Common {
    public enum PhotoRequirement {
        None = 1, 
        Optional = 2, 
        Required = 3,
        Mandatory = 4,
        NONE = 5,
        NotRequired = 6,
        OptionalIndicator = 7,
        OptionalToSave = 8,
        PHOTO_MANDATORY = 9,
        PreferredWithAlwaysRequireComments = 10,
        RequiredToSave = 11,
        UserNotAllowed = 12
    }
}
