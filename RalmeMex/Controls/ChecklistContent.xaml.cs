/*
 * Code-behind for a checklist list view that picks a row template per question type and turns
 * edits in its text, date and time controls into answers on the bound IChecklistViewModel. Text
 * inputs are trimmed to a length limit as the user types and saved when focus leaves. On the
 * MobilePRO application, a focused single-line entry subscribes to DataWedge scan messages, and
 * the subscription is dropped again on unfocus. Date and time pickers fill in missing response
 * options, set the question's display text and save the answer on a background task.
 */
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Entities;
using ChecklistQuestion = RalmeMex.Models.ChecklistQuestion;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using RalmeMex.ViewModels;
using Prism.Ioc;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChecklistContent : ContentView
    {
        /// <summary>
        /// Message name shared by the subscribe in TextEntry_Focused and the unsubscribe in
        /// TextEntry_Unfocused, so both must use this same field.
        /// </summary>
        private readonly string SendDataWedgeStartScanMessage = "SendDataWedgeStartScanMessage";
        private CameraFeatures _cameraFeatures;

        private readonly IChecklistsHomeProperties _checklistsHomeProperties;

        public ChecklistContent()
        {
            InitializeComponent();
            // Resolved from the static container at construction, so the container must already
            // hold IChecklistsHomeProperties before this view is created.
            _checklistsHomeProperties = Settings.Container.Resolve<IChecklistsHomeProperties>();
            _cameraFeatures = new CameraFeatures();
            // Each kind of question gets its row; those without one of their own here get the plain row.
            var undefinedTemplate = new DataTemplate(new QuestionRowTemplate { root = this }.LoadDataTemplate);
            listView.ItemTemplate = new QuestionTypeTemplateSelector
            {
                YesNoTemplate = (DataTemplate)Resources["YesNoTemplate"],
                TemperatureTemplate = (DataTemplate)Resources["TemperatureTemplate"],
                ChoiceTemplate = (DataTemplate)Resources["ChoiceTemplate"],
                UndefinedTemplate = undefinedTemplate,
                ChoiceYesNoTemplate = (DataTemplate)Resources["ChoiceYesNoTemplate"],
                QRCodeScanTemplate = (DataTemplate)Resources["QRCodeScanTemplate"],
                BatchTrackingTemplate = undefinedTemplate,
                TextEntryTemplate = (DataTemplate)Resources["TextEntryTemplate"],
                NumericalRangeTemplate = (DataTemplate)Resources["NumericalRangeTemplate"],
                InventoryTemplate = undefinedTemplate,
                OilMonitoringTemplate = (DataTemplate)Resources["OilMonitoringTemplate"],
                DateAndTimeTemplate = undefinedTemplate,
            };
        }

        public event EventHandler HelpIconTapped;

        private void TextEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            // The limit is enforced one keystroke at a time: a 26-character ASCII text loses its
            // last character and becomes 25, and setting Text raises TextChanged again with the
            // shorter value.
            int maxTextLength = 25;
            Entry txtBox = sender as Entry;
            string curText = txtBox.Text;
            if (!string.IsNullOrWhiteSpace(curText) && curText.Length > maxTextLength)
            {
                // A last character above 127 removes two characters, so 26 characters become 24.
                if (curText[curText.Length - 1] > 127)
                {
                    //Because most of the devices that we know that supports the emoticon character, are actually counting it as 
                    //two items in the array, we need to remove it twice.
                    curText = curText.Remove(curText.Length - 2);
                    txtBox.Text = curText;
                }
                else
                {
                    curText = curText.Remove(curText.Length - 1);
                    txtBox.Text = curText;
                }
            }

            ChecklistQuestion listQuestion = txtBox.BindingContext as ChecklistQuestion;

            // The answer is only pushed while typing when the question has no recorded responses
            // yet; otherwise it waits for the unfocus handler.
            if (listQuestion != null && listQuestion.QuestionResponses != null && listQuestion.QuestionResponses.Count == 0)
            {
                (BindingContext as IChecklistViewModel).SetAnswerForSingleLineTextEntry(listQuestion, curText);
            }
        }

        private void TextEntry_Focused(object sender, FocusEventArgs e)
        {
            if (sender == null || BindingContext == null)
            {
                return;
            }
            if (!(sender is Entry singleLineTextEntry) || singleLineTextEntry.BindingContext == null)
            {
                return;
            }

            // The scan subscription lives only while this entry has focus, so a scanned barcode
            // goes to the entry the user is in.
            if (singleLineTextEntry.BindingContext is ChecklistQuestion question && App.PlatformSettings.MobileApplication == Bratero.CustomerAuditApplication.Enum.MobileApplicationEnum.MobilePRO)
            {
                MessagingCenter.Subscribe<IDataWedgeResultReceiver, string>(this, SendDataWedgeStartScanMessage, (receiver, barcodeValue) =>
                {
                    Utility.APPDLOGSendEvent($"received mc message for ID {question.Id}", barcodeValue ?? string.Empty);
                    // Writing the barcode raises TextChanged, which applies the 25-character
                    // limit, and the Unfocus call below runs TextEntry_Unfocused, which saves the
                    // answer and removes this subscription.
                    singleLineTextEntry.Text = barcodeValue;

                    singleLineTextEntry.Unfocus();
                });
            }
        }

        private void TextEntry_Unfocused(object sender, FocusEventArgs e)
        {
            if (sender == null || BindingContext == null)
            {
                return;
            }

            Entry txtBox = sender as Entry;

            if (txtBox == null || txtBox.BindingContext == null)
            {
                return;
            }

            ChecklistQuestion listQuestion = txtBox.BindingContext as ChecklistQuestion;

            // Saves whatever text remains on leaving the entry, whether it was typed or scanned.
            if (txtBox?.Text != null)
            {
                (BindingContext as IChecklistViewModel).SetAnswerForSingleLineTextEntry(listQuestion, txtBox?.Text);
            }
            // Mirrors the MobilePRO condition in TextEntry_Focused, so the unsubscribe only runs
            // for the application that subscribes.
            if (App.PlatformSettings.MobileApplication == Bratero.CustomerAuditApplication.Enum.MobileApplicationEnum.MobilePRO)
            {
                MessagingCenter.Unsubscribe<IDataWedgeResultReceiver, string>(this, SendDataWedgeStartScanMessage);
            }
        }

        private void TextEditor_TextChanged(object sender, TextChangedEventArgs e)
        {
            int maxTextLength = 500;
            Editor editorTextBox = sender as Editor;
            string curText = editorTextBox.Text;
            ChecklistQuestion listQuestion = editorTextBox.BindingContext as ChecklistQuestion;
            // This runs before trimming, so the view model first sees the over-long text and then,
            // through the TextChanged raised by the trim, the shortened text.
            if (editorTextBox?.Text != null)
            {
                (BindingContext as IChecklistViewModel).SetTakePhotoOnTextChange(listQuestion, editorTextBox?.Text);
            }
            // Same trimming as the single-line entry, but with a 500-character limit.
            if (!string.IsNullOrWhiteSpace(curText) && curText.Length > maxTextLength)
            {
                if (curText[curText.Length - 1] > 127)
                {
                    //Because most of the devices that we know that supports the emoticon character, are actually counting it as 
                    //two items in the array, we need to remove it twice.
                    curText = curText.Remove(curText.Length - 2);
                    editorTextBox.Text = curText;
                    return;
                }

                curText = curText.Remove(curText.Length - 1);
                editorTextBox.Text = curText;
            }
        }

        private void TextEditor_Unfocused(object sender, FocusEventArgs e)
        {
            if (sender == null || BindingContext == null)
            {
                return;
            }

            Editor txtBox = sender as Editor;

            if (txtBox == null || txtBox.BindingContext == null)
            {
                return;
            }

            ChecklistQuestion listQuestion = txtBox.BindingContext as ChecklistQuestion;

            // The multi-line editor stores its final text through the same setter as the
            // single-line entry.
            if (txtBox?.Text != null)
            {
                (BindingContext as IChecklistViewModel).SetAnswerForSingleLineTextEntry(listQuestion, txtBox?.Text);
            }
        }

        private void listView_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item == null)
                return;

            Task.Delay(500);

            // Clearing the selection keeps tapped rows from staying highlighted as selected.
            if (sender is ListView listView)
                listView.SelectedItem = null;
        }

        private void DateSelectionPicker_Unfocused(object sender, FocusEventArgs e)
        {
            var datePicker = sender as DatePicker;
            ((ChecklistViewModel)BindingContext).DatePropertyChangeCalled = true;
            var datePickerText = datePicker.Date.ToShortDateString();
            var question = datePicker.BindingContext as ChecklistQuestion;
            // Converting to a short date string and parsing it back drops the time part, leaving
            // the picked day at midnight.
            if (DateTime.TryParse(datePickerText, out DateTime _date))
            {
                if (question.ResponseOptions == null)
                {                    
                    if (question.ResponseOptions == null || question.ResponseOptions.Count == 0)
                    {
                        if (!question.IsChild)
                        {
                            // Top-level questions load options by their own Id; child questions
                            // load them by the Id of the question that triggers them.
                            question.ResponseOptions = _checklistsHomeProperties.PopulateResponses(question.Id, true);
                        }
                        else
                        {
                            question.ResponseOptions = _checklistsHomeProperties.PopulateChildResponses(question.TriggerQuestionID, true);
                        }
                    }
                }
                question.DisplayDate = _date.ToShortDateString();

                // The answer is written on a thread-pool task, so any work in SetAnswerForDateOnly
                // runs off the UI thread.
                Task.Run(() =>
                {
                    (BindingContext as IChecklistViewModel).SetAnswerForDateOnly(question, _date);
                });
                ((ChecklistViewModel)BindingContext).DatePropertyChangeCalled = false;
            }
        }

        private void DatePickerGrid_Tapped(object sender, EventArgs e)
        {
            // Tapping anywhere on the grid focuses its first date picker, which opens the picker
            // dialog; a grid without one does nothing.
            var picker = ((Grid)sender).Children.OfType<BorderlessDatePicker>().FirstOrDefault();
            picker?.Focus();
        }

        private void MyTimePicker_Unfocused(object sender, FocusEventArgs e)
        {
            BorderlessTimePicker picker = sender as BorderlessTimePicker;
            ((ChecklistViewModel)BindingContext).TimePropertyChangeCalled = true;
            ChecklistQuestion question = picker.BindingContext as ChecklistQuestion;
            // Unlike the date handler, this fills options when the list is null or empty.
            if (question.ResponseOptions == null || question.ResponseOptions.Count == 0)
            {
                if (!question.IsChild)
                {
                    question.ResponseOptions = _checklistsHomeProperties.PopulateResponses(question.Id, true);
                }
                else
                {
                    question.ResponseOptions = _checklistsHomeProperties.PopulateChildResponses(question.TriggerQuestionID, true);
                }
            }
            // The TimeSpan's text, such as 14:30:00, is parsed as today's date at that time, and
            // TimeOfDay gives back 14:30:00 for DisplayTime.
            DateTime date = Convert.ToDateTime(picker.Time.ToString());
            question.DisplayTime = date.TimeOfDay.ToString();
            
            // The raw picker TimeSpan is passed to the view model, not the parsed DateTime.
            Task.Run(() =>
            {
                (BindingContext as IChecklistViewModel).SetAnswerForDateAndTime(question, picker.Time);
            });
            ((ChecklistViewModel)BindingContext).TimePropertyChangeCalled = false;
        }

        private void MyTimePickerGrid_Tapped(object sender, EventArgs e)
        {
            // Works like DatePickerGrid_Tapped for the first time picker in the tapped grid.
            var picker = ((Grid)sender).Children.OfType<BorderlessTimePicker>().FirstOrDefault();
            picker?.Focus();
        }
    }
}
