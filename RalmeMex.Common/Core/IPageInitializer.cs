/*
 * Lets a page take an untyped parameter on setup and continuation.
 */
namespace RalmeMex.Common.Core
{
    public interface IPageInitializer
    {
        void Initialize(object parm);

        void ContinueWith(object parm);
    }
}
