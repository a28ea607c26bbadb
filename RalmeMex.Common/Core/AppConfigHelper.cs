/*
 * Exposes the process-wide AppConfig.LoggedInUser through IAppConfigHelper; every instance reads
 * and writes that single static value.
 */
namespace RalmeMex.Common.Core
{
    /// <summary>
    /// IAppConfigHelper over AppConfig.
    /// </summary>
    public class AppConfigHelper : IAppConfigHelper
    {
        public string LoggedInUser
        {
            get => AppConfig.LoggedInUser;
            set => AppConfig.LoggedInUser = value;
        }
    }
}
