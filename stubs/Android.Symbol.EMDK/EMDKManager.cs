// Stands in for Symbol.XamarinEMDK.EMDKManager: the Zebra EMDK service is not on this machine, so no
// manager is handed out.
using Android.Content;

namespace Symbol.XamarinEMDK
{
    public class EMDKManager : Java.Lang.Object
    {
        private EMDKManager()
        {
        }

        public static EMDKResults GetEMDKManager(Context context, IEMDKListener listener)
        {
            return new EMDKResults(EMDKResults.STATUS_CODE.Failure, "EMDK service is not available on this device.");
        }

        public void Release()
        {
        }

        public interface IEMDKListener : Android.Runtime.IJavaObject
        {
            void OnOpened(EMDKManager emdkManager);

            void OnClosed();
        }
    }
}
