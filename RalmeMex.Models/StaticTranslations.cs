/*
 * A translation key and its text; these auto-properties raise no change notifications.
 */
using Prism.Mvvm;
namespace RalmeMex.Models {
    public class StaticTranslations : BindableBase {
        public string Key { get; set; }

        public string Value { get; set; }
    }
}
