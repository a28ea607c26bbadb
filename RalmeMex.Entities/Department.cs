/*
 * Stores a list area with its name, text id and icon details under an auto-incremented key.
 * ListAreaText is neither stored nor serialized, so it must be set in memory after each load.
 */
using System;
using RalmeMex.Common;
using Newtonsoft.Json;
using SQLite;

namespace RalmeMex.Entities
{
    public class Department
    {
        [PrimaryKey, AutoIncrement]
        public int Key { get; set; }
        public string ListAreaName { get; set; }
        public int ListAreaTextId { get; set; }
        public string IconUri { get; set; }
        public DateTime IconUpdatedDateTime { get; set; }
        public string CustomIconLocalPath { get; set; }

        [JsonIgnore]
        [Ignore]
        public string ListAreaText { get; set; }
    }
}
