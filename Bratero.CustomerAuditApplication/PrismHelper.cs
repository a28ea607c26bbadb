using Prism.Ioc;
using Xamarin.Forms;

namespace Bratero.CustomerAuditApplication
{
    /// <summary>
    /// Gives code that is not built by the container (controls, static helpers) the running
    /// app's container.
    /// </summary>
    public class PrismHelper
    {
        public static PrismHelper Instance { get; } = new PrismHelper();

        private PrismHelper()
        {
        }

        /// <summary>
        /// The container of the running Prism application; null before the app exists.
        /// </summary>
        public IContainerProvider Container => (Application.Current as Prism.DryIoc.PrismApplication)?.Container;
    }
}
