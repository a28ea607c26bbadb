/*
 * Looks up localized strings for XAML and code. The constructor settles a culture from the saved
 * setting. When a downloaded resource file for that culture exists in app storage, it loads that
 * file's entries into a dictionary. ProvideValue returns a dictionary entry first and otherwise
 * falls back to the resources embedded in this assembly. GetValue wraps ProvideValue for code
 * callers and turns a failed lookup into an empty string.
 */
using Bratero.CustomerAuditApplication;
using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Common.Localization
{
    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension
    {
        private readonly CultureInfo ci;
        private const string ResourceId = "RalmeMex.Common.Resources.AppResources";

        public string Text { get; set; }
        private string UpdatedResourceFilePath = string.Empty;
        private Dictionary<string, string> resourceEntries = new Dictionary<string, string>();
        public TranslateExtension()
        {
            try
            {
                // A null saved culture throws here; the catch logs it and leaves ci null, and the
                // embedded lookup then uses the current UI culture.
                if (Core.Settings.SelectedCulture.ToLower() == "nan")
                {
                    Core.Settings.SelectedCulture = "en-US";
                }
                ci = new CultureInfo(!string.IsNullOrEmpty(Core.Settings.SelectedCulture) ? Core.Settings.SelectedCulture : "en-US");
                if (Device.RuntimePlatform == "Android")
                {
                    var resourceTargetPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                    // The file name carries the culture name, for example
                    // RalmeMex.Common.Resources.UpdatedAppResources.en-US.resx for en-US.
                    UpdatedResourceFilePath = Path.Combine(resourceTargetPath, string.Format("{0}.{1}.resx", "RalmeMex.Common.Resources.UpdatedAppResources", ci.Name));
                }
                else
                {
                    var resourceTargetPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
                    // Outside Android the file is looked for in the Library folder beside
                    // Documents, not in Documents itself.
                    UpdatedResourceFilePath = Path.Combine(resourceTargetPath, @"..", "Library", string.Format("{0}.{1}.resx", "RalmeMex.Common.Resources.UpdatedAppResources", ci.Name));
                }
                if (File.Exists(UpdatedResourceFilePath))
                {
                    // ResourceReader reads the binary resources format, so the file must be in
                    // that format despite its .resx name.
                    using (ResourceReader reader = new ResourceReader(UpdatedResourceFilePath))
                    {
                        resourceEntries.Clear();
                        resourceEntries = reader.Cast<System.Collections.DictionaryEntry>().ToDictionary(d => d.Key.ToString(), d => (d.Value != null) ? d.Value.ToString() : "");
                        reader.Close();
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Log(this.GetType().FullName, ".ctor");
            }
        }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            try
            {
                if (Text == null)
                    return string.Empty;
                if (resourceEntries != null )
                {
                    // Downloaded entries override embedded ones only for the keys they contain.
                    if (resourceEntries?.Count>0 && resourceEntries.ContainsKey(Text))
                    {
                        return resourceEntries[Text]  ;
                    }
                }
                // ResMgr is shared by every instance and created on first use.
                var translation = ResMgr.Value.GetString(Text, ci);
                if (translation == null)
                {
                    // The exception is caught just below and logged, so a missing key yields null
                    // rather than an error.
                    throw new ArgumentException(String.Format("Key '{0}' was not found in resources '{1}' for culture '{2}'.", Text, ResourceId, ci.Name), "Text");
                }
                return translation;
            }
            catch (Exception ex)
            {
                ex.Log(this.GetType().FullName, "ProvideValue");
            }
            return null;
        }
        public string GetValue(string Key)
        {
            try
            {
                if (!string.IsNullOrEmpty(Key))
                {
                    // Sets Text as a side effect, so the instance keeps this key after the call.
                    this.Text = Key;
                    var value = this.ProvideValue(null);
                    return value != null ? value.ToString() : string.Empty;
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                ex.Log(this.GetType().FullName, "Key- " + Key);
            }
            return string.Empty;
        }
        static readonly Lazy<ResourceManager> ResMgr = new Lazy<ResourceManager>(() => new ResourceManager(ResourceId, typeof(TranslateExtension).GetTypeInfo().Assembly));
    }
}
