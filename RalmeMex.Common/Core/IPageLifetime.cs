/*
 * Declares page cleanup and Dispose without inheriting IDisposable.
 */
namespace RalmeMex.Common.Core
{
    public interface IPageLifetime
    {
        void CleanupPage();

        void Dispose();
    }
}
