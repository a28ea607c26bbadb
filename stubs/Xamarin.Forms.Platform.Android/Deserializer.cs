// Part of the Xamarin.Forms.Platform.Android stand-in: the store of Application.Properties, kept as the
// Android platform keeps it, in PropertyStore.forms in the app's files folder, across runs.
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
        private static string StoreFile => Path.Combine(((Java.IO.File)global::Android.App.Application.Context.FilesDir).AbsolutePath, "PropertyStore.forms");

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            return Task.Run(() =>
            {
                if (!File.Exists(StoreFile))
                {
                    return null;
                }

                using (var stream = File.OpenRead(StoreFile))
                using (var reader = XmlDictionaryReader.CreateBinaryReader(stream, XmlDictionaryReaderQuotas.Max))
                {
                    return (IDictionary<string, object>)new DataContractSerializer(typeof(Dictionary<string, object>)).ReadObject(reader);
                }
            });
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            properties = new Dictionary<string, object>(properties);
            return Task.Run(() =>
            {
                using (var stream = File.Create(StoreFile + ".tmp"))
                using (var writer = XmlDictionaryWriter.CreateBinaryWriter(stream))
                {
                    new DataContractSerializer(typeof(Dictionary<string, object>)).WriteObject(writer, properties);
                }

                File.Move(StoreFile + ".tmp", StoreFile, true);
            });
        }
    }
}
