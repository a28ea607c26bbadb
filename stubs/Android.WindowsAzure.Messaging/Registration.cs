// Stands in for WindowsAzure.Messaging.Registration: a device's registration with the hub.
using System.Collections.Generic;

namespace WindowsAzure.Messaging
{
    public class Registration : Java.Lang.Object
    {
        public Registration(string registrationId, string pnsHandle, IList<string> tags)
        {
            RegistrationId = registrationId;
            PNSHandle = pnsHandle;
            Tags = tags;
        }

        public string RegistrationId { get; }

        public string PNSHandle { get; }

        public IList<string> Tags { get; }
    }
}
