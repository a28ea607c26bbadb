// Stands in for Firebase.Iid.FirebaseInstanceId: Firebase is not reached from this machine, so the
// instance has no token (as on a device before Firebase answers), unless RALMEMEX_PUSH_TOKEN gives the
// token Firebase handed this device.
namespace Firebase.Iid
{
    public sealed class FirebaseInstanceId : Java.Lang.Object
    {
        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();

        public string Token => System.Environment.GetEnvironmentVariable("RALMEMEX_PUSH_TOKEN") is string token && token.Length > 0 ? token : null;

        public void DeleteInstanceId()
        {
        }
    }
}
