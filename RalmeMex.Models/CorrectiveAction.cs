/*
 * Models one corrective action as both a JSON contract and a bindable view item. Service fields
 * map through JsonProperty. Locally set values, such as Key, the localized training texts and the
 * selection and read-only flags, are excluded from JSON. Two computed properties turn the integers
 * PhotoRequirementId and SelectionStateId into enum names, falling back to Mandatory and Neutral.
 * Four obsolete LocalizedText lists exist only to shape the submission payload. One of them is
 * written under the CorrectiveActionText JSON name, which is free because the string property of
 * that name is ignored.
 */
using System.Collections.Generic;
using RalmeMex.Common;
using Newtonsoft.Json;
using Prism.Mvvm;

namespace RalmeMex.Models
{
    public partial class CorrectiveAction : BindableBase
    {
        [JsonProperty("CorrectiveActionKey")]
        public int CorrectiveActionKey { get; set; }

        [JsonProperty("CorrectiveActionSort")]
        public int Sort { get; set; }

        /// <summary>
        /// Backing field for IsSelected; the getter can overwrite it with true.
        /// </summary>
        private bool _isSelected;
        [JsonIgnore]
        public bool IsSelected
        {
            get
            {
                // Consequence items always read as selected: true is written into the field before
                // returning, so an earlier false is replaced on the next read.
                if (SelectionStateId == (int)SelectionStateTypes.Consequence)
                {
                    _isSelected = true;
                }
                return _isSelected;
            }
            set
            {
                // A change is raised only when the stored value actually differs.
                if (_isSelected != value)
                {
                    _isSelected = value;
                    RaisePropertyChanged("IsSelected");
                }
            }
        }

        private bool _isReadOnly;
        [JsonIgnore]
        public bool IsReadOnly
        {
            get { return _isReadOnly; }
            // Unlike IsSelected, this raises a change on every assignment, even when the value is
            // unchanged.
            set
            {
                _isReadOnly = value;
                RaisePropertyChanged("IsReadOnly");
            }
        }

        [JsonProperty("CorrectiveActionTrainingKey")]
        public int CorrectiveActionTrainingKey { get; set; }

        [JsonProperty("CorrectiveActionTrainingTypeKey")]
        public int CorrectiveActionTrainingTypeKey { get; set; }

        [JsonProperty("CorrectiveActionTrainingType")]
        public string CorrectiveActionTrainingType { get; set; }

        [JsonProperty("PhotoRequirementId")]
        public int PhotoRequirementId { get; set; }

        /// <summary>
        /// Has no attribute, so JSON uses the property name itself; IsSelected and
        /// CorrectiveActionTypes compare it against SelectionStateTypes.
        /// </summary>
        public int SelectionStateId { get; set; }
        public int? TriggerQuestionID { get; set; }

        private List<Tags> _tags;

        [JsonProperty("Tags")]
        public List<Tags> Tags
        {
            get { return _tags; }
            // SetProperty compares list references, so adding to or removing from the existing
            // list raises nothing.
            set { SetProperty(ref _tags, value, nameof(Tags)); }
        }

        [JsonIgnore]
        public int Key { get; set; }

        [JsonIgnore]
        public int ResponseOptionPK { get; set; }

        [JsonIgnore]
        public string LocalizedCorrectiveActionTrainingName { get; set; }

        [JsonIgnore]
        public string LocalizedCorrectiveActionTrainingUrl { get; set; }

        [JsonIgnore]
        public string LocalizedCorrectiveActionTrainingDescription { get; set; }

        public int CorrectiveActionTextId { get; set; }

        public int? CorrectiveActionTrainingId { get; set; }

        [JsonIgnore]
        public string PhotoRequirement
        {
            get
            {
                // An id equal to OptionalIndicator returns "OptionalIndicator" and one equal to
                // UserNotAllowed returns "UserNotAllowed"; every other id falls through to
                // "Mandatory".
                if ((int)RalmeMex.Common.PhotoRequirement.OptionalIndicator == PhotoRequirementId)
                {
                    return RalmeMex.Common.PhotoRequirement.OptionalIndicator.ToString();
                }
                if ((int)RalmeMex.Common.PhotoRequirement.UserNotAllowed == PhotoRequirementId)
                {
                    return RalmeMex.Common.PhotoRequirement.UserNotAllowed.ToString();
                }
                return RalmeMex.Common.PhotoRequirement.Mandatory.ToString();
            }
        }

        private string _correctiveActionText;

        [JsonIgnore]
        public string CorrectiveActionText
        {
            get
            {
                return _correctiveActionText;
            }
            set
            {
                // Raises a change only when the text differs; this string is not serialized.
                SetProperty(ref _correctiveActionText, value, nameof(CorrectiveActionText));
            }
        }

        [JsonProperty("CorrectiveActionUniqueBaseID")]
        public int CorrectiveActionUniqueBaseID { get; set; }

        [JsonIgnore]
        public string CorrectiveActionTypes
        {
            get
            {
                // Checks Deletable, then Editable, then Consequence; any other SelectionStateId
                // reports Neutral.
                if ((int)SelectionStateTypes.Deletable == SelectionStateId)
                {
                    return SelectionStateTypes.Deletable.ToString();
                }
                if ((int)SelectionStateTypes.Editable == SelectionStateId)
                {
                    return SelectionStateTypes.Editable.ToString();
                }
                if ((int)SelectionStateTypes.Consequence == SelectionStateId)
                {
                    return SelectionStateTypes.Consequence.ToString();
                }
                return SelectionStateTypes.Neutral.ToString();
            }
        }

        //Below set of fields used only while sending/making payload for checklist submission.
        [JsonProperty(nameof(CorrectiveActionText))]
        [System.Obsolete("used only for maintaining format for checklist submission." )]
        public List<LocalizedText> LocalizedCorrectiveActionText { get; set; }

        /// <summary>
        /// These lists serialize under their own names, and the Obsolete mark makes the compiler
        /// warn wherever they are referenced.
        /// </summary>
        [JsonProperty(nameof(CorrectiveActionTrainingNameText))]
        [System.Obsolete("used only for maintaining format for checklist submission." )]
        public List<LocalizedText> CorrectiveActionTrainingNameText { get; set; }

        [JsonProperty(nameof(CorrectiveActionTrainingDescriptionText))]
        [System.Obsolete("used only for maintaining format for checklist submission." )]
        public List<LocalizedText> CorrectiveActionTrainingDescriptionText { get; set; }

        [JsonProperty(nameof(CorrectiveActionTrainingUrls))]
        [System.Obsolete("used only for maintaining format for checklist submission." )]
        public List<LocalizedText> CorrectiveActionTrainingUrls { get; set; }


        /// <summary>
        /// Nullable bounds: when JSON gives no value they stay null instead of becoming 0.
        /// </summary>
        [JsonProperty("ComplianceRangeLow")]
        public double? ComplianceRangeLow { get; set; }

        [JsonProperty("ComplianceRangeHigh")]
        public double? ComplianceRangeHigh { get; set; }

        [JsonProperty("ComplianceAllValuesFlag")]
        public bool? ComplianceAllValuesFlag { get; set; }
    }
}
