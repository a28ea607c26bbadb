/*
 * Obtains the Zebra EMDK manager for the application context and holds it while the EMDK service
 * is open. The constructor registers this object as the listener, and the manager arrives later
 * through OnOpened, so emdkManager stays null until that callback runs. OnClosed releases and
 * clears it. A non-success status becomes an exception that is logged, not rethrown.
 */
using System;
using Bratero.CustomerAuditApplication;
using Symbol.XamarinEMDK;

namespace RalmeMex.Droid.Helpers
{
    public class EMDKWrapper : Java.Lang.Object, EMDKManager.IEMDKListener
    {
        public EMDKManager emdkManager;
        public EMDKWrapper()
        {
            try
            {
                EMDKResults results = EMDKManager.GetEMDKManager(global::Android.App.Application.Context, this);
                if (results.StatusCode != EMDKResults.STATUS_CODE.Success)
                {
                    throw new Exception($"Failed to get EMDK manager. EMDK Manager status code: {results.StatusCode}, EMDK status message: {results.ExtendedStatusMessage}. ");
                }
            }
            catch (Exception exception)
            {
                exception.Log(GetType().FullName, ".ctor");
            }

        }


        public void OnClosed()
        {
            // The null check lets OnClosed run before OnOpened, or twice, without failing.
            if (emdkManager != null)
            {
                emdkManager.Release();
                emdkManager = null;
            }
        }

        public void OnOpened(EMDKManager emdkManagerInstance)
        {
            emdkManager = emdkManagerInstance;
        }
    }
}
