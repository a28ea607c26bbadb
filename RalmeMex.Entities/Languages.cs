/*
 * Maps a language code, unique as primary key, to its name and a device id.
 */
using SQLite;

namespace RalmeMex.Entities
{
    public class Languages
    {
        [PrimaryKey]
        public string LanguageCode { get; set; }
        public string DeviceId { get; set; }
        public string LanguageName { get; set; }
    }
}
