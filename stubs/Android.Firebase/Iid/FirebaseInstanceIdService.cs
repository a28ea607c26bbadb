// Stands in for Firebase.Iid.FirebaseInstanceIdService: the service Firebase tells of a new token.
namespace Firebase.Iid
{
    public class FirebaseInstanceIdService : Android.App.Service
    {
        public virtual void OnTokenRefresh()
        {
        }
    }
}
