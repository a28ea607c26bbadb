/*
 * Records the scoring flags for one submitted checklist instance as a sqlite-net row.
 */
using System;
using Newtonsoft.Json;
using SQLite;

namespace RalmeMex.Entities
{
    public class ScoredChecklistDetails
    {
        [PrimaryKey, AutoIncrement]
        public int Key { get; set; }

        public int SubmittedListId { get; set; }
        
        public string InstanceIdentifier { get; set; }
        
        public bool Elected { get; set; }

        public bool MustBeScored { get; set; }

        public string AutoListInstanceIdentifier { get; set; }

        /// <summary>
        /// In JSON this property is read and written under the name ListExpiration.
        /// </summary>
        [JsonProperty("ListExpiration")]
        public DateTime? HolidayExceptionChklstExpiration { get; set; }
    }
}
