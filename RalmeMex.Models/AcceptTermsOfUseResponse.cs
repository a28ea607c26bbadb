/*
 * Holds a terms-of-use acceptance result; AcceptedDate is nullable, so it can be empty.
 */
using System;

namespace RalmeMex.Models
{
    public class AcceptTermsOfUseResponse
    {
        public DateTime? AcceptedDate { get; set; }
        public string LanguageCode { get; set; }
        public string LanguageName { get; set; }
        public DateTime ModifiedDate { get; set; }
        public string Url { get; set; }
    }
}
