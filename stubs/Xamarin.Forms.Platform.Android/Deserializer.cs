// Part of the Xamarin.Forms.Platform.Android stand-in: the store of Application.Properties, kept as
// Android's is, a DataContract file (PropertyStore.forms) in the app's own store.
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Xml;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.Android
{
    internal class Deserializer : IDeserializer
    {
        private const string PropertyStoreFile = "PropertyStore.forms";

        public async Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            var store = new AndroidIsolatedStorageFile();
            if (!await store.GetFileExistsAsync(PropertyStoreFile))
            {
                return null;
            }

            using (var stream = await store.OpenFileAsync(PropertyStoreFile, FileMode.Open, FileAccess.Read))
            using (var reader = XmlDictionaryReader.CreateBinaryReader(stream, XmlDictionaryReaderQuotas.Max))
            {
                return stream.Length == 0 ? null : (IDictionary<string, object>)new DataContractSerializer(typeof(Dictionary<string, object>)).ReadObject(reader);
            }
        }

        public async Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            var store = new AndroidIsolatedStorageFile();
            using (var stream = await store.OpenFileAsync(PropertyStoreFile, FileMode.Create, FileAccess.Write))
            using (var writer = XmlDictionaryWriter.CreateBinaryWriter(stream))
            {
                new DataContractSerializer(typeof(Dictionary<string, object>)).WriteObject(writer, properties);
            }
        }
    }
}
