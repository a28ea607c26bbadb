/*
 * Takes the checklist question passed under "question" when the scan page is shown. When a scan
 * result arrives, it writes the scanned text into that question's SingleLineText, clears the
 * question's responses and navigates back. The question object from the navigation parameters is
 * changed in place, so the page that passed it sees the scanned value after returning.
 */
using RalmeMex.Common;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Prism.Commands;
using Prism.Navigation;
using Prism.Services;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace RalmeMex.ViewModels
{
    public class QRScanViewModel : BaseViewModel, IQRScanViewModel
    {
        private readonly IPageDialogService _dialogService;
        private ChecklistQuestion checklistQuestion;
        public QRScanViewModel(INavigationServiceExtension navigationService, IPageDialogService dialogService)
        {
            NavigationService = navigationService;
            _dialogService = dialogService;
        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            Utility.APPDLOGSendEvent("QRScanViewModel", "OnNavigatedTo", parameters);
            base.OnNavigatingTo(parameters);
            checklistQuestion = new ChecklistQuestion();
            checklistQuestion = parameters["question"] as ChecklistQuestion;
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }

        /// <summary>
        /// Needs OnNavigatedTo to have run with a question. The responses list is replaced with an
        /// empty one, so the scanned text is the only answer left.
        /// </summary>
        public async Task ExecuteQRCodeScanResult(string scanText)
        {
            checklistQuestion.QuestionResponses = new List<QuestionResponse>();
            checklistQuestion.SingleLineText = scanText;
            await NavigationService.GoBackAsync();
        }
    }
}
