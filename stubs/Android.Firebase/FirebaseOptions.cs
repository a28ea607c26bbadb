// Stands in for Firebase.FirebaseOptions: the app's Firebase identifiers, kept as given.
namespace Firebase
{
    public sealed class FirebaseOptions : Java.Lang.Object
    {
        public string ApplicationId { get; private set; }

        public string GcmSenderId { get; private set; }

        public sealed class Builder : Java.Lang.Object
        {
            private readonly FirebaseOptions _options = new FirebaseOptions();

            public Builder SetApplicationId(string applicationId)
            {
                _options.ApplicationId = applicationId;
                return this;
            }

            public Builder SetGcmSenderId(string gcmSenderId)
            {
                _options.GcmSenderId = gcmSenderId;
                return this;
            }

            /// <summary>
            /// Later setters still change this object; Firebase's Build makes a new, fixed one.
            /// </summary>
            public FirebaseOptions Build() => _options;
        }
    }
}
