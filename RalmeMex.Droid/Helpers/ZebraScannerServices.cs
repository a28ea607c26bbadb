/*
 * Reports QR codes as supported exactly when the isZebraEMDKSupported flag on
 * MainActivity.Instance is set.
 */
using Bratero.CustomerAuditApplication.CommonServices;
using RalmeMex.Interfaces.Services;

namespace RalmeMex.Droid.Helpers
{
    public class ZebraScannerServices : IZebraScannerServices
    {
        public bool IsQRCodeSupported()
        {
            return MainActivity.Instance.isZebraEMDKSupported;
        }
    }
}
