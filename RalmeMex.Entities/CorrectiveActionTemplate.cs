/*
 * Describes a corrective action in a checklist template, identified by a Guid primary key and tied
 * to a response through ResponseKey. Its text, training and training type are excluded from both
 * the SQLite table and JSON, so they must be set in memory after loading or deserializing.
 */
using RalmeMex.Common;
using Newtonsoft.Json;
using SQLite;
using System;

namespace RalmeMex.Entities
{
    public class CorrectiveActionTemplate
    {
        [PrimaryKey,DetailIdentifier]
        public Guid CorrectiveActionUniqueId { get; set; }
        public int CorrectiveActionKey { get; set; }
        /// <summary>
        /// CorrectiveActionSort is a byte, so sort positions range from 0 to 255.
        /// </summary>
        public byte CorrectiveActionSort { get; set; }

        [Ignore]
        [JsonIgnore]
        public string CorrectiveAction { get; set; }

        public int? CorrectiveActionTrainingTypeCodeValueId { get; set; }
        [JsonIgnore]
        [Ignore]
        public TrainingTranslation Training { get; set; }

        [DetailIdentifier]
        public int ResponseKey { get; set; }
        public int? PhotoRequirementId { get; set; }
        public int? TrainingId { get; set; }
        public int CorrectiveActionTextId { get; set; }
        public int? SelectionStateId { get; set; }

        [JsonIgnore]
        [Ignore]
        public string CorrectiveActionTrainingType { get; set; }

        /// <summary>
        /// Shows only the key: a CorrectiveActionKey of 42 displays as "42".
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0}", CorrectiveActionKey);
        }

        public int? TriggerQuestionID { get; set; }
        public int CorrectiveActionUniqueBaseID { get; set; }
        public double? ComplianceRangeLow { get; set; }
        public double? ComplianceRangeHigh { get; set; }
        public bool? ComplianceAllValuesFlag { get; set; }
    }
}
