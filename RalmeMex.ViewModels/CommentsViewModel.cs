/*
 * Lets the user pick either the checklist itself or one of its questions, attach a text comment
 * and an optional photo to it, then save the checklist and navigate back. OnNavigatingTo passes
 * the incoming checklist to OnLoadInitializations. That method builds QuestionsList with an extra
 * entry at index 0 that stands for the checklist, and preselects an entry that already has a
 * comment. Setting SelectedQuestion reloads Comments, the photo path and the photo file name from
 * the matching UserComments. The save handlers copy those three values into a new UserComments
 * object. Taking a photo only updates the path and file name, and the comment record picks them up
 * only when SaveCommentsCommand runs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Threading.Tasks;
using Prism.Commands;
using Prism.Navigation;
using RalmeMex.Common;
using Bratero.CustomerAuditApplication;
using RalmeMex.Models;
using Bratero.CustomerAuditApplication.CommonServices.Interfaces;
using RalmeMex.Common.Core;
using static RalmeMex.Common.AppConfig;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;

namespace RalmeMex.ViewModels
{
    public class CommentsViewModel : BaseViewModel, ICommentsViewModel
    {
        private readonly INavigationPerformanceMetricsService _navigationPerformanceMetricsService;
        private List<ChecklistQuestion> _questionsList;
        private ChecklistQuestion _selectedQuestion;
        private string _comments;
        private string _selectedQuestionText;
        private bool _isQuestionSelected;
        private bool _isQuestionSelectedAndActive;
        private Checklist _selectedChecklist;
        /// <summary>
        /// Suffix for photo file names taken while the checklist entry (Id 0) is selected. The
        /// result looks like "&lt;checklist id&gt;-ChecklistComment-Question.jpg".
        /// </summary>
        private const string checklistCommentQuestion = "-ChecklistComment-Question";
        /// <summary>
        /// Suffix for photo file names of real questions. The question Id follows it, plus the Key
        /// for child or trigger questions.
        /// </summary>
        private const string checklistCommentChecklist = "-ChecklistComment-Checklist";
        private const string JPG = ".jpg";
        private readonly ICameraService _cameraFeatures;
        /// <summary>
        /// Device path returned by the camera service. It is shown on screen and saved as
        /// PhotoLocalPath.
        /// </summary>
        private string _commentPhotoPhysicalPath;
        /// <summary>
        /// Rebuilt at the start of each photo capture and cleared in its finally block.
        /// </summary>
        private StringBuilder intendedFileName;
        /// <summary>
        /// File name of the current photo, saved as ImageFileName. It has no change notification
        /// because only the save handlers read it.
        /// </summary>
        private string _commentsPhotoFileName;


        public Checklist SelectedChecklist
        {
            get { return _selectedChecklist; }
            set
            {
                _selectedChecklist = value;
                RaisePropertyChanged(nameof(SelectedChecklist));
            }
        }

        public DelegateCommand SaveCommentsCommand { get; private set; }
        public DelegateCommand OnTakePhotoButtonCommand { get; private set; }


        public List<ChecklistQuestion> QuestionsList
        {
            get { return _questionsList; }
            set
            {
                _questionsList = value;
                RaisePropertyChanged(nameof(QuestionsList));
            }
        }

        public ChecklistQuestion SelectedQuestion
        {
            get { return _selectedQuestion; }
            set
            {
                // The setter acts only on a real change, so choosing the same item again keeps any
                // unsaved text in Comments instead of reloading the stored comment.
                if (_selectedQuestion != value)
                {
                    _selectedQuestion = value;
                    RaisePropertyChanged(nameof(SelectedQuestion));
                    _navigationPerformanceMetricsService.SendEvent("Comments SelectedQuestion ", SelectedQuestion?.Text);
                    PopulateCommentsAndPhotoPathIfExists();
                }
            }
        }

        private void PopulateCommentsAndPhotoPathIfExists()
        {
            // Clears all three values first, so a question with no UserComments shows empty fields
            // rather than the previous question's comment and photo.
            Comments = null;
            CommentPhotoPhysicalPath = null;
            _commentsPhotoFileName = null;
            try
            {
                if (SelectedQuestion != null)
                {
                    SelectedQuestionText = SelectedQuestion.Text;
                    UserComments userCommentsTemp = null;
                    // The entry inserted by OnLoadInitializations sets only Text, so its
                    // QuestionKey stays at the default 0 and it reads the checklist's own comment.
                    if (SelectedQuestion.QuestionKey == 0)
                    {
                        userCommentsTemp = _selectedChecklist.UserComments;
                    }
                    else
                    {
                        userCommentsTemp = SelectedQuestion.UserComments;
                    }
                    if (userCommentsTemp != null)
                    {
                        Comments = userCommentsTemp.CommentText;
                        CommentPhotoPhysicalPath = userCommentsTemp.PhotoLocalPath;
                        _commentsPhotoFileName = userCommentsTemp.ImageFileName;
                    }
                }

                IsQuestionSelected = SelectedQuestion != null;
                // Kept apart from IsQuestionSelected so a question on an inactive checklist can
                // still be shown while this flag stays false.
                IsQuestionSelectedAndActive = (SelectedQuestion != null) && SelectedChecklist.IsActive;
                // IsSaveEnabled is computed rather than stored, so its change must be raised by
                // hand whenever the selection changes.
                RaisePropertyChanged(nameof(IsSaveEnabled));
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(PopulateCommentsAndPhotoPathIfExists));
            }

        }
        public string Comments
        {
            get
            {
                return _comments;
            }
            set
            {
                _comments = value;
                RaisePropertyChanged(nameof(Comments));
                // Save availability depends on the text, so each edit also refreshes
                // IsSaveEnabled.
                RaisePropertyChanged(nameof(IsSaveEnabled));
            }
        }

        public string SelectedQuestionText
        {
            get
            {
                return _selectedQuestionText;
            }
            set
            {
                _selectedQuestionText = value;
                RaisePropertyChanged(nameof(SelectedQuestionText));
            }
        }

        public bool IsSaveEnabled
        {
            get
            {
                // Same test as the guard in SaveCommentsCommandHandler. Text made only of
                // whitespace still counts as non-empty.
                return SelectedQuestion != null && !string.IsNullOrEmpty(Comments);
            }
        }

        public string CommentPhotoPhysicalPath
        {
            get
            {
                return _commentPhotoPhysicalPath;
            }
            set
            {
                _commentPhotoPhysicalPath = value;
                RaisePropertyChanged(nameof(CommentPhotoPhysicalPath));
            }
        }

        public bool IsQuestionSelected
        {
            get
            {
                return _isQuestionSelected;
            }
            set
            {
                _isQuestionSelected = value;
                RaisePropertyChanged(nameof(IsQuestionSelected));
            }
        }
        public bool IsQuestionSelectedAndActive
        {
            get
            {
                return _isQuestionSelectedAndActive;
            }
            set
            {
                _isQuestionSelectedAndActive = value;
                RaisePropertyChanged(nameof(IsQuestionSelectedAndActive));
            }
        }

        public CommentsViewModel(INavigationServiceExtension navigationService, ICameraService cameraFeatures, INavigationPerformanceMetricsService navigationPerformanceMetricsService)
        {
            _cameraFeatures = cameraFeatures;
            _navigationPerformanceMetricsService = navigationPerformanceMetricsService;

            SaveCommentsCommand = new DelegateCommand(() => { SaveCommentsCommandHandler(); });
            OnTakePhotoButtonCommand = new DelegateCommand(() => { TakePhotoCommandHandlerAsync(); });
            // Only the navigation service is checked for null; the camera and metrics services are
            // stored as given.
            NavigationService = navigationService ?? throw new System.ArgumentException(nameof(navigationService));
        }

        /// <summary>
        /// Builds the photo file name from the checklist InstanceIdentifier and a suffix, with no
        /// separators between the parts. With Id 0 the name is
        /// "&lt;id&gt;-ChecklistComment-Question.jpg". A child or trigger question with Id 12 and
        /// Key 5 gives "&lt;id&gt;-ChecklistComment-Checklist125.jpg". Any other question with Id
        /// 12 gives "&lt;id&gt;-ChecklistComment-Checklist12.jpg". The same question therefore
        /// always asks for the same name.
        /// </summary>
        private async Task TakePhotoCommandHandlerAsync()
        {
            intendedFileName = new StringBuilder();
            if (SelectedQuestion != null)
            {
                // Reset in the finally block, so the busy state clears even when the camera call
                // throws.
                IsActivityInProgress = true;
                string checklistPK = SelectedChecklist.InstanceIdentifier.ToString();
                intendedFileName.Append(checklistPK); // checklist pk

                if (SelectedQuestion.Id == 0)
                {
                    intendedFileName.Append(checklistCommentQuestion);
                    intendedFileName.Append(JPG); // file format
                }
                else if (SelectedQuestion.IsChild || SelectedQuestion.IsTriggerQuestion)
                {
                    intendedFileName.Append(checklistCommentChecklist); // -ChecklistComment-
                    intendedFileName.Append(SelectedQuestion.Id); // question id
                    intendedFileName.Append(SelectedQuestion.Key); // snapshot id child question
                    intendedFileName.Append(JPG); // file format
                }
                else
                {
                    intendedFileName.Append(checklistCommentChecklist); // -ChecklistComment-
                    intendedFileName.Append(SelectedQuestion.Id); // question id
                    intendedFileName.Append(JPG); // file format
                }

                try
                {
                    var physicalPath = await _cameraFeatures.TakePicture(intendedFileName.ToString(), checklistPK);

                    // A null path leaves the photo that was already set unchanged.
                    if (physicalPath != null)
                    {
                        _navigationPerformanceMetricsService.SendEvent("Take Photo", intendedFileName.ToString());
                        UpdateImageForComment(intendedFileName.ToString(), physicalPath);

                    }
                }
                catch (Exception ex)
                {
                    ex.Log(GetType().FullName, nameof(TakePhotoCommandHandlerAsync));
                }
                finally
                {
                    intendedFileName.Clear();
                    IsActivityInProgress = false;
                }
            }
        }

        /// <summary>
        /// Sends the entered text to the metrics service before checking it. The comment target is
        /// chosen by the kind of entry: QuestionKey 0 targets the checklist itself. Other questions
        /// are matched by TriggerQuestionID and Key (child) or by Id (parent). Questions of type
        /// "Inventory" are matched by ProductKey. SaveChecklist then runs in all three cases, even
        /// when a helper finds no matching question.
        /// </summary>
        private async void SaveCommentsCommandHandler()
        {
            _navigationPerformanceMetricsService.SendEvent("Comments Entry", Comments);
   
            try
            {
                if (SelectedQuestion != null && !string.IsNullOrEmpty(Comments)) // if comments are added
                {
                    if (SelectedQuestion.QuestionKey == 0) // Checklist Comments  
                    {
                        UserComments existingComments = _selectedChecklist.UserComments; // Get existing comments if saved previously

                        // Replaces the UserComments object instead of editing it. The Key of an
                        // earlier comment is carried over, and it is 0 when there was none.
                        _selectedChecklist.UserComments = new UserComments  // Save comments for existing checklist
                        {
                            CommentText = Comments,
                            CommentTimestamp = DateTime.UtcNow,
                            CommentUser = Settings.UserLogin,
                            PhotoLocalPath = CommentPhotoPhysicalPath,
                            ImageFileName = _commentsPhotoFileName,
                            ChecklistPK = _selectedChecklist.InstanceIdentifier.ToString(),
                            Key = existingComments != null ? existingComments.Key : 0
                        };
                    }
                    else if (SelectedQuestion.QuestionType != "Inventory")  // commenting for any other question except Inventory question
                    {
                        if (SelectedQuestion.IsChild)
                        {
                            SaveCommentForChildQuestion();
                        }
                        else
                        {
                            SaveCommentForParentQuestion();
                        }
                    }
                    else
                    {
                        //Comments for Inventory types of Question 
                        SaveCommentForQurestionTypeInventory();
                    }
                    // Saves the checklist and navigates back. Any exception is logged by
                    // SaveChecklist itself.
                    SaveChecklist();
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(SaveCommentsCommandHandler));
            }
     
        }
        public override void OnNavigatingTo(INavigationParameters parameters)
        {
            base.OnNavigatingTo(parameters);
            // Reinitialises only when the "SelectedChecklist" parameter holds a Checklist.
            // Otherwise the state from the previous visit stays.
            var selectedChecklist = parameters["SelectedChecklist"] as Checklist;
            if (selectedChecklist != null)
            {
                OnLoadInitializations(selectedChecklist);
            }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            Utility.APPDLOGSendEvent("Navigated To -" , "Comments Screen");
            base.OnNavigatedTo(parameters);
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }

        /// <summary>
        /// Resets the selection and fields before switching checklists. Because the
        /// SelectedQuestion setter only reacts to a change, clearing it first makes sure any later
        /// selection reloads its comment. ToList copies the questions, so the inserted checklist
        /// entry is never added to the checklist's own Questions collection.
        /// </summary>
        public void OnLoadInitializations(Checklist checklist)
        {
            try
            {
                SelectedQuestion = null;
                SelectedQuestionText = Translate.GetValue("COMMENTS_OPTION_SELECTANYQUESTION");
                Comments = null;
                _commentsPhotoFileName = null;
                CommentPhotoPhysicalPath = null;
                SelectedChecklist = checklist;

                if (_selectedChecklist != null && _selectedChecklist.Questions != null)
                {
                    List<ChecklistQuestion> questionsTemp = _selectedChecklist.Questions.ToList();
                    ChecklistQuestion checklistQuestionTemp = new ChecklistQuestion
                    {
                        Text = _selectedChecklist.Name
                    };

                    questionsTemp.Insert(0, checklistQuestionTemp);
                    QuestionsList = questionsTemp;
                }

                if (SelectedChecklist.UserComments != null)
                {
                    // The checklist entry sits at index 0 and carries the checklist name as Text,
                    // so FirstOrDefault returns it even if a real question has the same text.
                    SelectedQuestion = QuestionsList.FirstOrDefault(x => x.Text == SelectedChecklist.Name);
                }
                else if (QuestionsList.Any(x => x.UserComments != null))
                {
                    // With no checklist comment, the first question that has a comment is
                    // preselected. If none has one, nothing is selected.
                    SelectedQuestion = QuestionsList.FirstOrDefault(x => x.UserComments != null);
                }
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(OnLoadInitializations));
            }
           
        }

        public void SaveChecklist()
        {
            try
            {
                // Stores the whole checklist, including the UserComments just assigned to it or to
                // one of its questions.
                _checklistInstanceStorageService.Upsert(_selectedChecklist, true);

                var navigationParams = new NavigationParameters();
                // Hands the updated checklist back to the previous page under the "CommentsSaved"
                // key.
                navigationParams.Add("CommentsSaved", _selectedChecklist);

                _navigationPerformanceMetricsService.SendEvent("Save Comments", _selectedChecklist.Name);
                NavigationService.GoBackAsync(navigationParams);
            }
            catch (Exception ex)
            {
                ex.Log(GetType().FullName, nameof(SaveChecklist));
            }

        }

        /// <summary>
        /// Records both the file name and the device path, so the next save stores the new photo
        /// with the comment.
        /// </summary>
        public void UpdateImageForComment(string filename, string physicalPath)
        {
            _commentsPhotoFileName = filename;
            CommentPhotoPhysicalPath = physicalPath;
        }
        #region PRIVATE Helper Methods
        private void SaveCommentForChildQuestion()
        {
            // Child questions are found by TriggerQuestionID together with their own Key, so the
            // selected child receives the comment.
            ChecklistQuestion comments = _selectedChecklist.Questions.Where(
               t => t.TriggerQuestionID == SelectedQuestion.TriggerQuestionID && t.Key == SelectedQuestion.Key).FirstOrDefault();

            if (comments != null)
            {
                UserComments existingComments = comments.UserComments;
                // QuestionPK takes the matched question's Key. The Key of any earlier comment is
                // kept, otherwise it is 0.
                comments.UserComments = new UserComments
                {
                    CommentText = Comments,
                    CommentTimestamp = DateTime.UtcNow,
                    CommentUser = Settings.UserLogin,
                    PhotoLocalPath = CommentPhotoPhysicalPath,
                    ImageFileName = _commentsPhotoFileName,
                    QuestionPK = comments.Key,
                    Key = existingComments != null ? existingComments.Key : 0
                };
            }
        }
     
        private void SaveCommentForParentQuestion()
        {
            // Matches by Id. If several questions share the Id, the first one receives the
            // comment.
            ChecklistQuestion comments = _selectedChecklist.Questions.Where(
               t => t.Id == SelectedQuestion.Id).FirstOrDefault();

            if (comments != null)
            {
                UserComments existingComments = comments.UserComments;
                comments.UserComments = new UserComments
                {
                    CommentText = Comments,
                    CommentTimestamp = DateTime.UtcNow,
                    CommentUser = Settings.UserLogin,
                    PhotoLocalPath = CommentPhotoPhysicalPath,
                    ImageFileName = _commentsPhotoFileName,
                    QuestionPK = comments.Key,
                    Key = existingComments != null ? existingComments.Key : 0
                };
            }
        }

        private void SaveCommentForQurestionTypeInventory()
        {
            // Matches by ProductKey, so the first question with that ProductKey receives the
            // comment.
            ChecklistQuestion comments = _selectedChecklist.Questions.Where(
             t => t.ProductKey == SelectedQuestion.ProductKey).FirstOrDefault();

            if (comments != null)
            {
                UserComments existingComments = comments.UserComments;
                comments.UserComments = new UserComments
                {
                    CommentText = Comments,
                    CommentTimestamp = DateTime.UtcNow,
                    CommentUser = Settings.UserLogin,
                    PhotoLocalPath = CommentPhotoPhysicalPath,
                    ImageFileName = _commentsPhotoFileName,
                    QuestionPK = comments.Key,
                    Key = existingComments != null ? existingComments.Key : 0
                };
            }
        }
        #endregion
    }
}
