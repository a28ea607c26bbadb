using RalmeMex.Common;
using Newtonsoft.Json;
using Prism.Mvvm;

namespace RalmeMex.Models
{
    /// <summary>
    /// ChecklistHistorySummary
    /// </summary>
    public class ChecklistHistorySummary
    {
        #region [ Get resource strings ]

        /// <summary>
        /// Resource string LabelNoOfCompliantQuestions
        /// </summary>
        public string LabelNoOfCompliantQuestions => AppConfig.Translate.GetValue("CHECKLIST_SUMMARY_NOOFINCOMPLIANCE");

        /// <summary>
        /// Resource string LabelNoOfNonCompliantQuestions
        /// </summary>
        public string LabelNoOfNonCompliantQuestions => AppConfig.Translate.GetValue("CHECKLIST_SUMMARY_NOOFOUTOFCOMPLIANCE");

        /// <summary>
        /// Resource string LabelNoOfCorrectiveActions
        /// </summary>
        public string LabelNoOfCorrectiveActions => AppConfig.Translate.GetValue("CHECKLIST_SUMMARY_NOOFCORRECTIVEACTIONS");

        /// <summary>
        /// Resource string LabelSubmittedBy
        /// </summary>
        public string LabelSubmittedBy => AppConfig.Translate.GetValue("CHECKLIST_SUMMARY_SUBMITTEDBY");

        /// <summary>
        /// Resource string LabelTotalTimeToComplete
        /// </summary>
        public string LabelTotalTimeToComplete => AppConfig.Translate.GetValue("CHECKLIST_SUMMARY_TOTALTIMETOCOMPLETE");

        /// <summary>
        /// Resource string LabelComments
        /// </summary>
        public string LabelComments => AppConfig.Translate.GetValue("COMMENTS");

        #endregion

        #region [ Properties ]

        /// <summary>
        /// TotalNumberOfQuestions
        /// </summary>
        public int TotalNumberOfQuestions { get; set; }

        /// <summary>
        /// NumberOfNotAvailableQuestions
        /// </summary>
        public int NumberOfNotAvailableQuestions { get; set; }

        /// <summary>
        /// NumberOfCompliantQuestions
        /// </summary>
        public int NumberOfCompliantQuestions { get; set; }

        /// <summary>
        /// NumberOfNonCompliantQuestions
        /// </summary>
        public int NumberOfNonCompliantQuestions { get; set; }

        /// <summary>
        /// NumberOfCorrectiveActions
        /// </summary>
        public int NumberOfCorrectiveActions { get; set; }

        /// <summary>
        /// SubmittedUser
        /// </summary>
        public string SubmittedUser { get; set; }

        /// <summary>
        /// TotalTimeofCompletion
        /// </summary>
        public string TotalTimeofCompletion { get; set; }

        /// <summary>
        /// QuestionComment
        /// </summary>
        public string QuestionComment { get; set; }

        /// <summary>
        /// CommentImage
        /// </summary>
        public string CommentImage { get; set; }

        #endregion
    }
}
