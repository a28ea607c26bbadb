/*
 * Startup data service that can reset BYOD settings.
 */
namespace RalmeMex.Interfaces.Services
{
    public interface IStartupService : IBaseDataService
    {
        void ResetBYODSettings();
    }
}
