using System;
using System.Linq;
using System.Threading.Tasks;
using Bratero.CustomerAuditApplication.Enum;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices.Helpers;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.ViewModels;
using Prism.Ioc;
using Xamarin.Forms;
using Entry = Xamarin.Forms.Entry;

namespace RalmeMex.Controls
{
    public partial class IosCheckListContent : ContentView
    {
        private CameraFeatures _cameraFeatures;
        private readonly IChecklistsHomeProperties _checklistsHomeProperties;
        public event EventHandler HelpIconTapped;
        private readonly string SendDataWedgeStartScanMessage = "SendDataWedgeStartScanMessage";
        
        /// <summary>
        /// default constructor
        /// </summary>
        public IosCheckListContent()
        {
            InitializeComponent();
            // The home-properties service is resolved from the shared container once, when the
            // view is built.
            _checklistsHomeProperties = Settings.Container.Resolve<IChecklistsHomeProperties>();
            _cameraFeatures = new CameraFeatures();
        }

        /// <summary>
        /// Called when single line text entry text is changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void TextEntry_TextChanged(object sender, Xamarin.Forms.TextChangedEventArgs e)
        {
            // Single-line answers are capped at 25 characters.
            int maximumLength = 25;
            Entry singleLineTextEntry = sender as Entry;
            string text = singleLineTextEntry.Text;
            if (!String.IsNullOrWhiteSpace(text) && text.Length > maximumLength)
            {
                // A final character above 127 drops two chars instead of one, so a 27-char string
                // ending in such a character becomes 25. Any trim re-raises TextChanged with the
                // shorter text, so the handler runs again until the length is at most the limit.
                if (text[text.Length - 1] > 127)
                {
                    text = text.Remove(text.Length - 2);
                    singleLineTextEntry.Text = text;
                }
                else
                {
                    text = text.Remove(text.Length - 1);
                    singleLineTextEntry.Text = text;
                }
            }

            // The answer is saved on each keystroke only while the question has no responses yet
            // (QuestionResponses empty); otherwise saving waits for unfocus. A question with null
            // QuestionResponses is never saved here.
            if (!(singleLineTextEntry.BindingContext is Models.ChecklistQuestion question) || question.QuestionResponses == null ||
                question.QuestionResponses.Count != 0) return;
            ((IChecklistViewModel)this.BindingContext).SetAnswerForSingleLineTextEntry(question, text);
        }

        /// <summary>
        /// Called when All Single Line/ Comments line text entry is undergone  Focus.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void TextEntry_Focused(System.Object sender, Xamarin.Forms.FocusEventArgs e)
        {
            if (sender == null || this.BindingContext == null)
                return;

            if (!(sender is Entry singleLineTextEntry) || singleLineTextEntry.BindingContext == null)
                return;

            if (singleLineTextEntry.BindingContext is Models.ChecklistQuestion question && App.PlatformSettings.MobileApplication == MobileApplicationEnum.MG365)
            {
                // The subscription is keyed on this view, so a scan result fills whichever entry
                // last subscribed; the lambda captures this entry and question. Unfocusing after
                // the scan triggers the unfocus handler, which saves the value and unsubscribes.
                MessagingCenter.Subscribe<IDataWedgeResultReceiver, string>(this, SendDataWedgeStartScanMessage, (receiver, barcodeValue) =>
                {
                    Utility.APPDLOGSendEvent($"received mc message for ID {question.Id}", barcodeValue ?? "");
                    singleLineTextEntry.Text = barcodeValue;
                    singleLineTextEntry.Unfocus();
                });
            }
        }

        /// <summary>
        /// Called when All Single Line/ Comments line text entry is undergone  Unfocus.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void TextEntry_Unfocused(object sender, Xamarin.Forms.FocusEventArgs e)
        {
            if (sender == null || this.BindingContext == null)
                return;

            if (!(sender is Entry singleLineTextEntry) || ((Entry)sender).BindingContext == null)
                return;

            Models.ChecklistQuestion question = singleLineTextEntry.BindingContext as Models.ChecklistQuestion;
            if (singleLineTextEntry?.Text != null)
            {
                ((IChecklistViewModel)this.BindingContext).SetAnswerForSingleLineTextEntry(question, singleLineTextEntry?.Text);
            }
            if(App.PlatformSettings.MobileApplication == MobileApplicationEnum.MG365)
                MessagingCenter.Unsubscribe<IDataWedgeResultReceiver, string>(this, SendDataWedgeStartScanMessage);
        }

        /// <summary>
        /// Text editor text changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void TextEditor_TextChanged(object sender, Xamarin.Forms.TextChangedEventArgs e)
        {
            // Multi-line answers are capped at 500 characters, trimmed one keystroke at a time as
            // in the single-line entry.
            int maximumLength = 500;
            Editor multilineTextEditor = sender as Editor;
            string text = multilineTextEditor.Text;
            // The take-photo update runs before the length check, so it sees the untrimmed text;
            // the trim then raises TextChanged again with the shorter text.
            Models.ChecklistQuestion question = multilineTextEditor.BindingContext as Models.ChecklistQuestion;
            if (multilineTextEditor?.Text != null)
            {
                ((IChecklistViewModel)this.BindingContext).SetTakePhotoOnTextChange(question, multilineTextEditor?.Text);
            }

            if (!String.IsNullOrWhiteSpace(text) && text.Length > maximumLength)
            {
                // After a two-character trim the method returns at once; both branches end the
                // method anyway, so this only differs in style.
                if (text[text.Length - 1] > 127)
                {
                    text = text.Remove(text.Length - 2);
                    multilineTextEditor.Text = text;
                    return;
                }
                else
                {
                    text = text.Remove(text.Length - 1);
                    multilineTextEditor.Text = text;
                }
            }
        }

        /// <summary>
        /// Text editor unfocused.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void TextEditor_Unfocused(object sender, Xamarin.Forms.FocusEventArgs e)
        {
            if (sender == null || this.BindingContext == null)
                return;

            if (!(sender is Editor multilineTextEditor) || ((Editor)sender).BindingContext == null)
                return;

            Models.ChecklistQuestion question = multilineTextEditor.BindingContext as Models.ChecklistQuestion;
            if (multilineTextEditor?.Text != null)
            {
                ((IChecklistViewModel)this.BindingContext).SetAnswerForSingleLineTextEntry(question, multilineTextEditor?.Text);
            }
        }

        /// <summary>
        /// Called when comments editor  Focused.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void txtComments_Focused(System.Object sender, Xamarin.Forms.FocusEventArgs e)
        {
            // Collapsing the top row on iOS keeps the comments editor visible above the keyboard;
            // unfocus restores automatic height.
            if (Device.RuntimePlatform == Device.iOS)
                TopRow.Height = 0;
        }

        /// <summary>
        /// Called when comments editor  Unfocused.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void txtComments_UnFocused(System.Object sender, Xamarin.Forms.FocusEventArgs e)
        {
            if (Device.RuntimePlatform == Device.iOS)
                TopRow.Height = GridLength.Auto;
        }

        /// <summary>
        /// Checklist ListView Item Tapped method.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void listView_ItemTapped(System.Object sender, Xamarin.Forms.ItemTappedEventArgs e)
        {
            if (e.Item == null)
                return;
            // The returned task is not awaited, so this line does not delay the deselection below.
            Task.Delay(500);
            if (sender is ListView list) {
                // Clearing the selection lets the same row be tapped again and shows no lasting
                // highlight.
                list.SelectedItem = null;
            }
        }

        /// <summary>
        /// Called when Date Selection Picker Unfocused.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void DateSelectionPicker_Unfocused(System.Object sender, Xamarin.Forms.FocusEventArgs e)
        {
            DateTime _date;
            DatePicker picker = sender as DatePicker;
            ((ChecklistViewModel)this.BindingContext).DatePropertyChangeCalled = true;
            // The picked date is turned to a short date string and parsed back, so only the date
            // part under the current culture is kept.
            string date = picker.Date.ToShortDateString();
            Models.ChecklistQuestion question = picker.BindingContext as Models.ChecklistQuestion;
            if (DateTime.TryParse(date, out _date))
            {
                // Response options are loaded only when they are null; an empty, non-null list is
                // left as is. Child questions load options by their trigger question's ID.
                if (question.ResponseOptions == null)
                {
                    if (question.ResponseOptions == null || question.ResponseOptions.Count == 0)
                    {
                        if (!question.IsChild)
                        {
                            question.ResponseOptions = _checklistsHomeProperties.PopulateResponses(question.Id, true);
                        }
                        else
                        {
                            question.ResponseOptions =
                                _checklistsHomeProperties.PopulateChildResponses(question.TriggerQuestionID, true);
                        }
                    }
                }
                question.DisplayDate = _date.ToShortDateString();

                // The answer is saved on a background thread, so the flag reset below runs before
                // the save has finished.
                Task.Run(() => { ((IChecklistViewModel)this.BindingContext).SetAnswerForDateOnly(question, _date); });
                ((ChecklistViewModel)this.BindingContext).DatePropertyChangeCalled = false;
            }
        }
        /// <summary>
        /// Called when Date Picker Grid is tapped.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void DatePickerGrid_Tapped(System.Object sender, EventArgs e)
        {
            (((Grid)sender).Children.OfType<BorderlessDatePicker>()).FirstOrDefault()?.Focus();
        }

        /// <summary>
        /// Called when Time Selection Picker Field Unfocused.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void MyTimePicker_Unfocused(System.Object sender, Xamarin.Forms.FocusEventArgs e)
        {
            BorderlessTimePicker picker = sender as BorderlessTimePicker;
            ((ChecklistViewModel)this.BindingContext).TimePropertyChangeCalled = true;
            Models.ChecklistQuestion question = picker.BindingContext as Models.ChecklistQuestion;
            // Unlike the date handler, options are also loaded when the list is empty.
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
            // The TimeSpan is formatted and parsed back as a DateTime on today's date; only its
            // TimeOfDay is used, giving e.g. "14:30:00".
            DateTime timepicker = Convert.ToDateTime(picker.Time.ToString());
            question.DisplayTime = timepicker.TimeOfDay.ToString();

            // The picker is read inside the background task, so Time is whatever value it holds
            // when the task runs.
            Task.Run(() => { ((IChecklistViewModel)this.BindingContext).SetAnswerForDateAndTime(question, picker.Time); });
            ((ChecklistViewModel)this.BindingContext).TimePropertyChangeCalled = false;
        }

        /// <summary>
        /// Called when Timepicker Grid is Tapped.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void MyTimePickerGrid_Tapped(System.Object sender, EventArgs e)
        {
            (((Grid)sender).Children.OfType<BorderlessTimePicker>()).FirstOrDefault()?.Focus();
        }
    }
}
