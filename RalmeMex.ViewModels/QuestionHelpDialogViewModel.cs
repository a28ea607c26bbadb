/*
 * Backs a help dialog for a single checklist question. OnNavigatingTo takes the question from the
 * "question" parameter, blanks its help text when it holds only the missing-translation marker,
 * and exposes it through ChecklistQuestion for binding. OKCommand closes the dialog.
 * TrainingVideoCommand wraps the question's training fields in a DepartmentTrainingItem and opens
 * OnlineTrainingPage with it as "selectedItem".
 */
using RalmeMex.Common;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Prism.Commands;
using Prism.Navigation;
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace RalmeMex.ViewModels
{
    public class QuestionHelpDialogViewModel : BaseViewModel, IQuestionHelpDialogViewModel
    {
        private ChecklistQuestion _checklistQuestion;
        public ChecklistQuestion ChecklistQuestion
        {
            get { return _checklistQuestion; }
            set
            {
                _checklistQuestion = value;
                RaisePropertyChanged("ChecklistQuestion");
            }
        }

        public DelegateCommand OKCommand { get; set; }
        public DelegateCommand TrainingVideoCommand { get; set; }

        public QuestionHelpDialogViewModel(INavigationServiceExtension navigationService)
        {
            NavigationService = navigationService;
            OKCommand = new DelegateCommand(async () => await OnOkCommand());
            TrainingVideoCommand = new DelegateCommand(async () => await OnNavigatetoCommand());
        }

        /// <summary>
        /// Does nothing when there is no question or no localized training URL. The question's Id
        /// becomes the TrainingId, and IsEmbeddedResource is always false.
        /// </summary>
        public async Task OnNavigatetoCommand()
        {
            try
            {
                if (ChecklistQuestion?.LocalizedQuestionTrainingUrl != null)
                {
                    var departmentTrainingList = new DepartmentTrainingItem
                    {
                        TrainingUrl = ChecklistQuestion.LocalizedQuestionTrainingUrl,
                        IsEmbeddedResource = false,
                        TrainingPageTitle = ChecklistQuestion.LocalizedQuestionTrainingDescription,
                        TrainingName = ChecklistQuestion.LocalizedQuestionTrainingName,
                        TrainingId = ChecklistQuestion.Id,
                        TrainingType = ChecklistQuestion.QuestionTrainingType
                    };
                    NavigationParameters parameters = new NavigationParameters();
                    parameters.Add("selectedItem", departmentTrainingList);
                    Utility.APPDLOGSendEvent("Item Selected -", "Question Help Screen - Training Item - " + ChecklistQuestion.LocalizedQuestionTrainingName + " - " + ChecklistQuestion.TrainingId.ToString());
                    await NavigationService.NavigateAsync("OnlineTrainingPage", parameters, useModalNavigation: false);
                }
            }
            catch(Exception)
            {
                // Any failure while building the item or navigating shows the translated training
                // error alert instead of propagating.
                OnErrorMessage();
            }
        }

        /// <summary>
        /// Uses the same translation keys as the training page's error alert, but shows the alert
        /// on the application's main page rather than through a dialog service.
        /// </summary>
        public void OnErrorMessage()
        {
            string headerMessage = AppConfig.Translate.GetValue("TRAINING_ERROR_MODAL_ALERT_TITLE");
            string bodyMessage = AppConfig.Translate.GetValue("TRAINING_OPEN_ERROR_MESSAGE");
            string okMessage = AppConfig.Translate.GetValue("TRAINING_ERROR_MODAL_OK");
            Application.Current.MainPage.DisplayAlert(headerMessage, bodyMessage, okMessage);
        }

        public override void OnNavigatingTo(INavigationParameters parameters)
        {
            base.OnNavigatingTo(parameters);
            var question = parameters["question"] as ChecklistQuestion;
            if (question != null)
            {
                if (question.HelpText != null)
                {
                    // When the help text equals the marker, the replace leaves an empty string, so
                    // the dialog shows no help rather than the marker. Text that merely contains
                    // the marker is kept as is.
                    if (question.HelpText == AppConfig.Translate.GetValue("MISSING_TRANSLATION"))
                    {
                        question.HelpText = question.HelpText.Replace(AppConfig.Translate.GetValue("MISSING_TRANSLATION"), string.Empty);
                    }
                }
                // The question is assigned only when the parameter is a ChecklistQuestion;
                // otherwise the previous value stays.
                ChecklistQuestion = question;
            }
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            Utility.APPDLOGSendEvent("Navigated To -", "Question Help Screen");
            base.OnNavigatedTo(parameters);
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }

        public async Task OnOkCommand() { await NavigationService.GoBackAsync(); }
    }
}
