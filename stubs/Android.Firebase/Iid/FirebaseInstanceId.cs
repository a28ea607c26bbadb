// Stands in for Firebase.Iid.FirebaseInstanceId: Firebase is not reached from this machine, so the
// instance has no token (as on a device before Firebase answers).
namespace Firebase.Iid
{
    public sealed class FirebaseInstanceId : Java.Lang.Object
    {
        public static FirebaseInstanceId Instance { get; } = new FirebaseInstanceId();

        public string Token => null;

        public void DeleteInstanceId()
        {
        }
    }
}
