/*
 * Exposes the logged-in user as one settable string property.
 */
namespace RalmeMex.Common.Core
{
    public interface IAppConfigHelper
    {
        string LoggedInUser { get; set; }
    }
}
