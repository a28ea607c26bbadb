/*
 * Stores one named tag as a sqlite-net row, with its text, type and mapping ids, keyed by an
 * auto-incremented Key.
 */
using System;
using RalmeMex.Common;
using Newtonsoft.Json;
using SQLite;

namespace RalmeMex.Entities
{
    public class Tags
    {
        [PrimaryKey, AutoIncrement, DetailIdentifier]
        public int Key { get; set; }

        public int TagTextId { get; set; }

        public int TagTypeId { get; set; }

        public int MappingId { get; set; }

        /// <summary>
        /// TagName carries DetailIdentifier alongside Key.
        /// </summary>
        [DetailIdentifier]
        public String TagName { get; set; }
        public int? TriggerQuestionID { get; set; }
    }
}
