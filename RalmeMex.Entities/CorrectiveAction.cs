/*
 * Stores one corrective action row in the local SQLite table, with integer links to a response
 * option, text, training, photo requirement and selection state, plus an optional compliance
 * range. The text and the three localized training fields are marked Ignore, so they are never
 * written to or read from the table and must be filled in memory after each load.
 */
using SQLite;

namespace RalmeMex.Entities
{
    public class CorrectiveAction
    {
        /// <summary>
        /// SQLite assigns Key on insert, so it is a row id separate from the CorrectiveActionKey
        /// value below.
        /// </summary>
        [PrimaryKey, AutoIncrement]
        public int Key { get; set; }
        public int ResponseOptionPK { get; set; }
        public int CorrectiveActionKey { get; set; }
        public int Sort { get; set; }
        public int CorrectiveActionTrainingKey { get; set; }
        public string CorrectiveActionTrainingType { get; set; }
        public int CorrectiveActionTrainingTypeKey { get; set; }
        public int CorrectiveActionTextId { get; set; }
        public int? CorrectiveActionTrainingId { get; set; }
        public int PhotoRequirementId { get; set; }
        public int SelectionStateId { get; set; }

        [Ignore]
        public string CorrectiveActionText { get; set; }

        [Ignore]
        public string LocalizedCorrectiveActionTrainingName { get; set; }

        [Ignore]
        public string LocalizedCorrectiveActionTrainingUrl { get; set; }

        [Ignore]
        public string LocalizedCorrectiveActionTrainingDescription { get; set; }

        public int? TriggerQuestionID { get; set; }

        public int CorrectiveActionUniqueBaseID { get; set; }
        public double? ComplianceRangeLow { get; set; }
        public double? ComplianceRangeHigh { get; set; }
        public bool? ComplianceAllValuesFlag { get; set; }
    }
}
