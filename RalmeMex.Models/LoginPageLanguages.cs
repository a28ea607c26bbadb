/*
 * Describes a language offered on the login page with its id, code, names, active flag and
 * translations; its auto-properties raise no BindableBase change notifications.
 */
using Prism.Mvvm;
using System.Collections.Generic;

namespace RalmeMex.Models
{
    public class LoginPageLanguages : BindableBase
    {
        public int LanguageId { get; set; }
        public string LanguageCode { get; set; }
        public string LanguageDisplayName { get; set; }
        public string LanguageName { get; set; }
        public bool IsActive { get; set; }
        public List<StaticTranslations> Translations { get; set; }
    }
}
