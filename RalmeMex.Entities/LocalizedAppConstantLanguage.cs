/*
 * Tracks each language by code with its display name, a nullable last-selected time and a last
 * sync time kept as a string.
 */
using System;
using SQLite;

namespace RalmeMex.Entities
{
    public class LocalizedAppConstantLanguage
    {
        [PrimaryKey]
        public string LanguageCode { get; set; }
        public string LanguageDisplayName { get; set; }
        public DateTime? LastSelectedDateTime { get; set; }
        public string LastSyncDateTime { get; set; }
    }
}
