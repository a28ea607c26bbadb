// Stands in for Firebase.FirebaseApp: the app's Firebase instance, kept with its options.
using Android.Content;

namespace Firebase
{
    public sealed class FirebaseApp : Java.Lang.Object
    {
        private FirebaseApp(FirebaseOptions options)
        {
            Options = options;
        }

        public static FirebaseApp Instance { get; private set; }

        public FirebaseOptions Options { get; }

        public static FirebaseApp InitializeApp(Context context, FirebaseOptions options)
        {
            return Instance = new FirebaseApp(options);
        }
    }
}
