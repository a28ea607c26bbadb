/*
 * Sets compliance and display state on questions as their saved answers are loaded, and runs the
 * two-step clear-questions workflow. The choice and yes/no loaders take the last stored response
 * and match it to a response option by ResponseKey. They pass that option to
 * MarkComplianceFonNonTemperatureTypeQuestions and then resolve photo paths through
 * AssignPhotoPathIfExists. A separate routine marks a temperature question answered when its
 * reading falls within a range whose upper bound comes from the device configuration for the food
 * item's type. ClearChecklistAsync toggles on IsSelectClearQuestionEnabled: one call classifies
 * questions and enters selection mode, and the next call confirms, clears the selected questions
 * with their dependent child and auto-response questions, and restores counts.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using RalmeMex.BluetoothDevices;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.DataServices;
using RalmeMex.DataServices.Helpers;
using RalmeMex.DataServices.Repositories;
using RalmeMex.Entities;
using RalmeMex.Interfaces.Services;
using RalmeMex.Interfaces.ViewModels;
using Acr.UserDialogs;
using Bratero.CustomerAuditApplication;
using RalmeMex.Models;
using Prism.Ioc;
using System.ComponentModel;
using Xamarin.Forms;
using Bratero.CustomerAuditApplication.Interfaces;
using Xamarin.Essentials;
using RalmeMex.Interfaces;
using ChecklistQuestion = RalmeMex.Models.ChecklistQuestion;
using FoodItem = RalmeMex.Models.FoodItem;
using QuestionResponse = RalmeMex.Models.QuestionResponse;
using QuestionResponseOption = RalmeMex.Models.QuestionResponseOption;
using TriggerChildQuestions = RalmeMex.Entities.TriggerChildQuestions;

namespace RalmeMex.ViewModels
{
	public partial class ChecklistViewModel : BaseViewModel, IChecklistViewModel
	{
		#region Public Members

		/// <summary>
		/// Takes the question for SetComplianceForNotColdTemperatureQuestion
		/// </summary>
		private void SetComplainceForNotColdTemperatureQuestion(ChecklistQuestion question, FoodItem selectedFoodItem)
		{
			// Does the range check only when the food item has no ComplianceTemperatureHigh of its
			// own; otherwise it just sets the visibility flags and logs. The upper bound starts as
			// the reading itself and is replaced only for the four food item types handled by the
			// switch.
			PerfLogger.StartLog("ChecklistViewModel.SetComplainceForNotColdTemperatureQuestion", "Start SetComplainceForNotColdTemperatureQuestion");
			try
			{
				if (!selectedFoodItem.ComplianceTemperatureHigh.HasValue)
				{
					decimal temp = question.SelectedTemperature;
					decimal high = temp;
					FoodItemType foodItemType;
					bool isParsed = false;
					// FoodItemType is stored as a string and may hold either a number or an enum
					// name. Casting an int to an enum does not validate it, so a number outside
					// the defined values still parses, matches no case, and leaves high equal to
					// the reading.
					if (int.TryParse(selectedFoodItem.FoodItemType, out int typeValue))
					{
						foodItemType = (FoodItemType)typeValue;
						isParsed = true;
					}
					else if (Enum.TryParse(selectedFoodItem.FoodItemType, out foodItemType))
					{
						isParsed = true;
					}
					if (isParsed)
					{
						switch (foodItemType)
						{
							case FoodItemType.ColdHolding:
								high = (decimal)DeviceConfigurationsManager.Configuration.CustomTempGaugeSettings.ColdHoldingHighTemperature;
								break;
							case FoodItemType.Cooking:
								high = (decimal)DeviceConfigurationsManager.Configuration.CustomTempGaugeSettings.CookingHighTemperature;
								break;
							case FoodItemType.Cooling:
								high = (decimal)DeviceConfigurationsManager.Configuration.CustomTempGaugeSettings.CoolingHighTemperature;
								break;
							case FoodItemType.HotHolding:
								high = (decimal)DeviceConfigurationsManager.Configuration.CustomTempGaugeSettings.HotHoldingHighTemperature;
								break;
						}
					}
					// A missing low bound counts as in range. Only in-range readings become
					// answered here; an out-of-range reading leaves IsAnswered and read-only state
					// untouched.
					if (!selectedFoodItem.ComplianceTemperatureLow.HasValue || IsTemperatureInRange(temp, (decimal)selectedFoodItem.ComplianceTemperatureLow.Value, high))
					{
						question.IsTakePhotoButtonEnabled = SelectedChecklist.IsActive;
						// A required question whose photo requirement is "Required" counts as
						// answered only once a photo is taken; every other question is answered as
						// soon as it is in range.
						question.IsAnswered = (question.IsRequired) ? (question.QuestionAndResponPhotoRequirement.Equals(PhotoRequirement.Required.ToString()) ? question.IsPhotoTaken : true) : true;
						SetQuestionToReadonlyIfAnsweredAndNotClearable(question);
					}
				}
				// Set on every path, whether or not a range check ran: the photo button is shown
				// for active checklists and the comment section for inactive ones.
				question.IsPhotoButtonVisible = SelectedChecklist.IsActive;
				question.IsCommentSectionVisible = !SelectedChecklist.IsActive;

				// The event carries the instance identifier, trigger id, question id, compliance
				// flag and the reading rounded to two decimals.
				_loggingService.SendEvent("SetComplaince for not cold temperature", SelectedChecklist.InstanceIdentifier.ToString() + "Tid-" + question.TriggerQuestionID.ToString() + "QnsId-" + question.Id.ToString() + question.IsCompliant.ToString() + "TempVal" + Math.Round(question.SelectedTemperature, 2).ToString(), Common.Core.Settings.AppVersion, Common.Core.Settings.UserRole, Common.Core.Settings.AssignedStoreName);
			}
			catch (Exception ex)
			{
				// Exceptions are logged and swallowed, and the finally block keeps EndLog paired
				// with the StartLog above even when the method fails.
				ex.Log(nameof(ChecklistViewModel));
			}
			finally
			{
				PerfLogger.EndLog("ChecklistViewModel.SetComplainceForNotColdTemperatureQuestion", "End SetComplainceForNotColdTemperatureQuestion");
			}
		}

		/// <summary>
		/// Method to Initialize Choice question answer
		/// </summary>
		/// <param name="question"></param>
		private void InitializeChoiceAnswer(ChecklistQuestion question)
		{
			PerfLogger.StartLog("ChecklistViewModel.InitializeChoiceAnswer", "Start InitializeChoiceAnswer");
			if (question == null)
			{
				return;
			}
			// The last stored response is treated as the current answer.
			var response = question.QuestionResponses?.LastOrDefault();
			if (response != null)
			{
				// Takes the first option whose key matches. If none matches, the selection and
				// compliance stay unchanged, but photo paths are still resolved below.
				var item = question.ResponseOptions?.FirstOrDefault(t => t.ResponseKey == response.ResponseKey);
				if (item != null)
				{
					question.SelectedChoiceResponse = item;
					MarkComplianceFonNonTemperatureTypeQuestions(question, item);
				}
				AssignPhotoPathIfExists(response, question);
			}
			question.IsCommentSectionVisible = !SelectedChecklist.IsActive;
			PerfLogger.EndLog("ChecklistViewModel.InitializeChoiceAnswer", "End InitializeChoiceAnswer");
		}

		/// <summary>
		/// Method to Initialize YesNo question answer
		/// </summary>
		/// <param name="question"></param>
		private void InitializeYesNoAnswer(ChecklistQuestion question)
		{
			PerfLogger.StartLog("ChecklistViewModel.InitializeYesNoAnswer", "Start InitializeYesNoAnswer");
			if (question == null)
			{
				PerfLogger.EndLog("ChecklistViewModel.InitializeYesNoAnswer", "ChecklistQuestion parameter is null");
				return;
			}
			// Style flags are reset first so a previous highlight does not survive when no option
			// matches the stored response.
			question.Button1StyleFlag = default(bool?);
			question.Button2StyleFlag = default(bool?);
			question.Button3StyleFlag = default(bool?);

			var response = question.QuestionResponses?.LastOrDefault();
			if (response != null && question.ResponseOptions != null)
			{
				QuestionResponseOption option = null;
				int index = 0;
				// The loop does not break, so with duplicate keys the last match wins. The index
				// is 1-based: for options [Yes, No] and a stored No response, index becomes 2.
				for (int i = 0; i < question.ResponseOptions.Count; i++)
				{
					if (question.ResponseOptions[i].ResponseKey == response.ResponseKey)
					{
						option = question.ResponseOptions[i];
						index = i + 1;
					}
				}
				if (option != null)
				{
					// Compliance is computed before the style flags because each flag copies
					// IsCompliant: true styles the button as compliant, false as non-compliant,
					// and null as unselected.
					MarkComplianceFonNonTemperatureTypeQuestions(question, option);
					if (index == 1)
					{
						question.Button1StyleFlag = question.IsCompliant;
						question.Button2StyleFlag = default(bool?);
						question.Button3StyleFlag = default(bool?);
					}
					else if (index == 2)
					{
						question.Button2StyleFlag = question.IsCompliant;
						question.Button1StyleFlag = default(bool?);
						question.Button3StyleFlag = default(bool?);
					}
					else
					{
						question.Button3StyleFlag = question.IsCompliant;
						question.Button2StyleFlag = default(bool?);
						question.Button1StyleFlag = default(bool?);
					}
				}
				AssignPhotoPathIfExists(response, question);
			}
			question.IsCommentSectionVisible = !SelectedChecklist.IsActive;
			PerfLogger.EndLog("ChecklistViewModel.InitializeYesNoAnswer", "End InitializeYesNoAnswer");
		}

		private void AssignPhotoPathIfExists(QuestionResponse response, ChecklistQuestion question)
		{
            PerfLogger.StartLog("ChecklistViewModel.AssignPhotoPathIfExists", "Start AssignPhotoPathIfExists");
			if (response == null || question == null)
			{
                PerfLogger.EndLog("ChecklistViewModel.AssignPhotoPathIfExists", "ChecklistQuestion parameter : " + (question == null ? "null" : question.Id.ToString()) + ", QuestionReponse parameter : " + (response == null ? "null" : response.ResponseKey.ToString()));
                return;
			}
			// The image file manager is resolved from the Prism container on every call.
			var imageFileManager = Prism.PrismApplicationBase.Current.Container.Resolve<IImageFileManager>();
			if (!string.IsNullOrEmpty(response.ImageFileName))
			{
                // The physical path is built from the stored file name and the checklist instance
                // identifier.
                string photoLocalPath = imageFileManager.GetPhysicalPath(response.ImageFileName, SelectedChecklist.InstanceIdentifier.ToString(), true);
				if (!string.IsNullOrEmpty(photoLocalPath))
				{
					// Assigns only when the path differs, so an unchanged value is not written
					// again.
					if (question.PhotoLocalPath != photoLocalPath)
					{
						question.PhotoLocalPath = photoLocalPath;
					}
				}
			}
			// The comment photo is resolved independently of the response photo. Only null is
			// checked here, so an empty file name is still passed to GetPhysicalPath.
			if (question.UserComments?.ImageFileName != null)
			{
				string commentPhotoLocalPath = imageFileManager.GetPhysicalPath(question.UserComments.ImageFileName, SelectedChecklist.InstanceIdentifier.ToString(), true);
				if (!string.IsNullOrEmpty(commentPhotoLocalPath))
				{
					if (question.UserComments.PhotoLocalPath != commentPhotoLocalPath)
					{
						question.UserComments.PhotoLocalPath = commentPhotoLocalPath;
					}
				}
			}
            PerfLogger.EndLog("ChecklistViewModel.AssignPhotoPathIfExists", "End AssignPhotoPathIfExists");
		}

		/// <summary>
		/// Method to Mark checklist compliance for non temperature type questions
		/// </summary>
		/// <param name="question"></param>
		/// <param name="responseOption"></param>
		private void MarkComplianceFonNonTemperatureTypeQuestions(ChecklistQuestion question, QuestionResponseOption responseOption)
		{
			PerfLogger.StartLog("ChecklistViewModel.MarkComplianceFonNonTemperatureTypeQuestions", "Start MarkComplianceFonNonTemperatureTypeQuestions");
			if (question == null || responseOption == null || SelectedChecklist == null)
			{
				return;
			}
			// The history photo flag is set only for the two auto-response yes/no types and plain
			// YesNo.
			if (question.QuestionType == "AutoResponsePreferredYesNo" || question.QuestionType == "AutoResponseComplianceYesNo" || question.QuestionType == "YesNo")
			{
				question.IsPhotoButtonVisibleForHistoryAutorespCheck = SelectedChecklist.IsHistoryChecklist;
			}

			question.ResponsePhotoRequirement = responseOption.PhotoRequirement;
			question.IsTakePhotoButtonEnabled = SelectedChecklist.IsActive;
			// Uses the same answered rule as the temperature path: a required question with a
			// "Required" photo counts as answered only once a photo is taken.
			question.IsAnswered = (question.IsRequired) ? (question.QuestionAndResponPhotoRequirement.Equals(PhotoRequirement.Required.ToString()) ? question.IsPhotoTaken : true) : true;
			if (responseOption.ResponseCompliant)
			{
				// A compliant answer locks the question, except for YesNo, ChoiceYesNo, Choice,
				// "Numerical Range" and "Date and Time", which stay editable.
				if (question.QuestionType != ChecklistQuestionType.YesNo.ToString() &&
					question.QuestionType != ChecklistQuestionType.ChoiceYesNo.ToString() &&
					question.QuestionType != ChecklistQuestionType.Choice.ToString() &&
					question.QuestionType != "Numerical Range" && 
					question.QuestionType != "Date and Time")
				{
					question.IsReadOnly = true;
				}
				question.IsCompliant = true;
			}
			else
			{
				question.IsCompliant = false;
				if ((question.QuestionType == ChecklistQuestionType.YesNo.ToString() || question.QuestionType == "Date and Time" || question.QuestionType == ChecklistQuestionType.AutoResponsePreferredYesNo.ToString() || question.QuestionType == ChecklistQuestionType.Choice.ToString() || question.QuestionType == ChecklistQuestionType.AutoResponseComplianceYesNo.ToString()))
				{
					if (question.QuestionType != "Numerical Range")
					{
						question.IsReadOnly = true;
					}
				}
				// ChoiceYesNo questions get their own read-only flag in addition to IsReadOnly.
				if (question.QuestionType == ChecklistQuestionType.ChoiceYesNo.ToString())
				{
					question.IsChoiceYesNoReadOnly = true;
				}
				// After this line, every non-compliant question is read-only. The only exception
				// is a "Date and Time" question whose photo is Required or Optional and not yet
				// taken, which is reopened so the photo can still be added.
				question.IsReadOnly = true;
				if (question.QuestionType == "Date and Time")
				{
					if (question.PhotoRequirement == PhotoRequirement.Required.ToString() || question.PhotoRequirement == PhotoRequirement.Optional.ToString())
					{
						if (!question.IsPhotoTaken)
						{
							question.IsReadOnly = false;
						}
					}
				}
				if (question.QuestionType == ChecklistQuestionType.YesNo.ToString())
				{
					if (question.PhotoRequirement == PhotoRequirement.Required.ToString())
					{
						if (!question.IsPhotoTaken)
						{
							question.IsReadOnly = true;
						}
					}
				}
			}
			// Visibility follows the checklist's active state, regardless of compliance.
			question.IsPhotoButtonVisible = SelectedChecklist.IsActive;
			question.IsCommentSectionVisible = !SelectedChecklist.IsActive;
			PerfLogger.EndLog("ChecklistViewModel.MarkComplianceFonNonTemperatureTypeQuestions", "End MarkComplianceFonNonTemperatureTypeQuestions");
		}
		#region ClearChecklistMethods



		/// <summary>
		/// Clears the child question method.
		/// </summary>
		/// <param name="checklistQuestion">The checklist question.</param>
		public void ClearChildQuestion(ChecklistQuestion checklistQuestion)
		{
			// A question without responses has no trigger answer, so there are no children to
			// clear.
			if (checklistQuestion == null || checklistQuestion.QuestionResponses == null || checklistQuestion.QuestionResponses.Count == 0)
			{
				return;
			}

			// The first stored response decides which children to clear, whereas the loaders above
			// use the last.
			var activeResponse = checklistQuestion.QuestionResponses.FirstOrDefault();

			// Only trigger-type responses have child questions linked to them.
			if (activeResponse != null && activeResponse.IsTriggerType)
			{
				StringBuilder triggerChildQuestions = new StringBuilder();
				triggerChildQuestions.Clear();
				// The response key is bound to the ? placeholder as a query parameter instead of
				// being concatenated into the SQL.
				triggerChildQuestions.Append("select * from TriggerChildQuestions where ResponseKey=?");
				// Each row links a response key to a TriggerQuestionKey, which is matched against
				// the child questions' TriggerQuestionID.
				var childQuestions = MGMDatabase.DbConnection.Query<TriggerChildQuestions>(triggerChildQuestions.ToString(), activeResponse.ResponseKey).ToList();
				if (childQuestions != null && childQuestions.Count > 0)
				{
					// Nested loops: a child that matches several rows is reset and saved once per
					// matching row.
					foreach (var question in SelectedChecklist.Questions.Where(x => x.IsChild == true))
					{
						foreach (var item in childQuestions)
						{
							if (question.TriggerQuestionID == item.TriggerQuestionKey)
							{
								// Each matched child is reset the same way as
								// ClearChecklistQuestion does it, except that
								// SetDefaultJsonIgnoreProperties is called with false and the Date
								// and Time placeholder is not restored.
								question.UserComments = null;

								question.QuestionResponses = null;

								question.Compliance = ComplianceEnum.Undetermined;

								question.RecommendedOrder = "N/A";

								SetDefaultJsonIgnoreProperties(question, false);
								if (((question.QuestionType == ChecklistQuestionType.Temperature.ToString() || question.QuestionType == ChecklistQuestionType.AutoAdvanceTemperature.ToString()) && question.FoodItems != null) || question.QuestionType == "Oil Monitoring")
								{
									question.QuestionResponses?.ForEach(f =>
									{
										f.BatchNumber = string.Empty;
										f.BatchQuantity = 0;
										f.WorkflowId = 0;
									});
								}
								// Each matched child is saved straight away, inside the loop.
								SaveChecklistQuestion(question);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Resets a single question: comments and responses are dropped, compliance returns to
		/// Undetermined and the recommended order to "N/A"; the question is then saved.
		/// </summary>
		private void ClearChecklistQuestion(ChecklistQuestion checklistQuestion)
		{
			if (checklistQuestion == null)
			{
				return;
			}

			checklistQuestion.UserComments = null;

			checklistQuestion.QuestionResponses = null;

			checklistQuestion.Compliance = ComplianceEnum.Undetermined;

			checklistQuestion.RecommendedOrder = "N/A";

			// "Date and Time" questions show their placeholder again, since they no longer have a
			// value.
			if (checklistQuestion.QuestionType == "Date and Time")
			{
				checklistQuestion.IsPlaceHolderVisible = true;
				checklistQuestion.TimePickerPlaceHolder = true;
			}

			SetDefaultJsonIgnoreProperties(checklistQuestion);
			if (((checklistQuestion.QuestionType == ChecklistQuestionType.Temperature.ToString() || checklistQuestion.QuestionType == ChecklistQuestionType.AutoAdvanceTemperature.ToString()) && checklistQuestion.FoodItems != null) || checklistQuestion.QuestionType == "Oil Monitoring")
			{
				checklistQuestion.QuestionResponses?.ForEach(f =>
				{
					f.BatchNumber = string.Empty;
					f.BatchQuantity = 0;
					f.WorkflowId = 0;
				});
			}
			SaveChecklistQuestion(checklistQuestion);
		}

		private async Task ClearChecklistAsync(IImageFileManager imgFm)
		{
			DataServices.Helpers.Utility.APPDLOGSendEvent("Item Selected -", "Checklist Screen - Clear Question Selector");
			
			PerfLogger.StartLog("ChecklistViewModel.ClearChecklist", "Start ClearChecklist");
			// First phase: not yet in selection mode, so every question is classified and the
			// clear icons are shown.
			if (!IsSelectClearQuestionEnabled)
			{
				IsClearIconEnabled = true; //show clear icon on each question
				bool enableClearSelection = false;
				if (SelectedChecklist.Questions != null && SelectedChecklist.Questions.Count > 0)
				{
					_totalClearQuestionCount = 0;
					foreach (var item in SelectedChecklist.Questions)
					{
						if (item.QuestionResponses != null && item.QuestionResponses.Count > 0)
						{
							// Responses with empty values are dropped first, so a question whose
							// only responses are empty counts as having none.
							item.QuestionResponses.RemoveAll(a => string.IsNullOrEmpty(a.ResponseValue));
						}

						// The three branches cover every case. An answered or responded question
						// that cannot be cleared gets icon 0; a question with neither answer nor
						// response gets icon 3; one that can be cleared gets icon 2 and is
						// counted.
						if ((item.IsAnswered || (item.QuestionResponses != null && item.QuestionResponses.Count > 0)) && !item.IsClearQuestionEnabled)
						{
							//Question which cannot be cleared
							item.IsQuestionSelectedToClear = false;
							item.ClearQuestionIconSelector = 0;
							enableClearSelection = true;
						}
						else if (!item.IsAnswered && (item.QuestionResponses == null || item.QuestionResponses.Count == 0))
						{
							//Question that is not answered and do not have any responses
							item.IsQuestionSelectedToClear = false;
							item.ClearQuestionIconSelector = 3;
						}
						else if ((item.IsAnswered || (item.QuestionResponses != null && item.QuestionResponses.Count > 0)) && item.IsClearQuestionEnabled)
						{
							//A question that can be cleared
							item.IsQuestionSelectedToClear = false;
							item.ClearQuestionIconSelector = 2;
							enableClearSelection = true;
							_totalClearQuestionCount++;
						}
					}
					// Selection mode opens when any question has an answer or response, even if
					// none of them can be cleared. Submit is disabled while selecting.
					if (enableClearSelection)
					{
						IsSelectClearQuestionEnabled = true;
						IsSubmitEnabled = false;
					}
				}
			}
			else
			{
				try
				{
					//User action to clear checklist questions
					if(SelectedChecklist.Questions != null && SelectedChecklist.Questions.Count > 0)
					{
                        // Second phase with nothing selected: selection mode is left without
                        // asking for confirmation, and the counts are recomputed.
                        if (!SelectedChecklist.Questions.Any(a => a.IsQuestionSelectedToClear))
						{
							IsSelectClearQuestionEnabled = !IsSelectClearQuestionEnabled;
							ReComputeQuestionsCount();
							return;
						}
					}
					bool answer = await Xamarin.Forms.Application.Current.MainPage.DisplayAlert(
						AppConfig.Translate.GetValue("CHECKLIST_CLEAR_CONFIRMPOPUP_TITLE"),
						AppConfig.Translate.GetValue("CHECKLIST_CLEAR_CONFIRMPOPUP_MESSAGE"),
						AppConfig.Translate.GetValue("CHECKLIST_CLEAR_CONFIRMPOPUP_YES"),
						AppConfig.Translate.GetValue("CHECKLIST_CLEAR_CONFIRMPOPUP_NO"));

					// Declining leaves selection mode and the current selections unchanged.
					if (!answer)
						return;
					// Collects the id, text and type of every cleared question so they can be sent
					// as one log event.
					ClearedQuesitonsDetails _clearedObject = new ClearedQuesitonsDetails();
					_clearedObject.ChecklistKey = SelectedChecklist.ListKey;
					_clearedObject.UserID = _platformSettings.UserName;
					// Handlers are detached while the questions are reset and reattached after the
					// loop, so the resets below run without them.
					UnsubscribeEvents();
					if (SelectedChecklist.Questions != null && SelectedChecklist.Questions.Count > 0)
					{
						foreach (var item in SelectedChecklist.Questions)
						{
							if (item.IsClearQuestionEnabled && item.IsQuestionSelectedToClear)
							{
								// On quality-control checklists, clearing a temperature question
								// marks all auto-response questions. Because this loop walks the
								// list in order, marked auto-response questions that come later
								// are then cleared in this same pass, provided they can be
								// cleared.
								if (SelectedChecklist.IsQualityControlChecklist)
								{
									if(item.QuestionType == ChecklistQuestionType.AutoAdvanceTemperature.ToString() ||
									item.QuestionType == ChecklistQuestionType.Temperature.ToString())
									ClearBestBurgerAutoResponseQuestions();
								}
								if (item.IsTriggerQuestion)
								{
									//Clear child questions
									ClearChildQuestion(item);

									if (SelectedChecklist.IsQualityControlChecklist)
									{
										ClearBestBurgerAutoResponseQuestions();
									}
								}
								// Marks auto-response questions that depend on selected
								// temperature questions within the same parent or child group. As
								// above, only those later in the list are picked up by this loop.
								ClearAutoresponseQuestions(item.IsChild);
								ClearChecklistQuestion(item);
								DataServices.Helpers.Utility.APPDLOGSendEvent("Item Selected -", "Checklist Screen - Checklist - " + SelectedChecklist.ListKey + " - Clear Question - " + (item.QuestionSort + 1) +  " - " + item.Id);
								// Both counters are decremented for each cleared question so that
								// ReComputeQuestionsCount starts from consistent values.
								_selectedClearQuestionCount--;
								_totalClearQuestionCount--;
								item.IsQuestionSelectedToClear = false;

								_clearedObject.ClearedQuestions.Add(new ClearedQuestions
								{
									QuestionID = item.Id,
									QuestionText = item.Text,
									QuestionType = item.QuestionType
								});
							}
						}
					}
					// After clearing, counts, comment totals and auto-response compliance are
					// recomputed for both parent and child questions, and selection mode is
					// switched off.
					ReComputeQuestionsCount();
					UpdateChecklistCommentsCount(); //update checklist comments count
					SubscribeEvents();
					IsSelectClearQuestionEnabled = !IsSelectClearQuestionEnabled;
					UpdateAutoResponseComplianceQuestions();
					UpdateChildAutoResponseComplianceQuestions();
					UpdateAutoResponsePreferredQuestions();
					UpdateChildAutoResponsePreferredQuestions();
					ClearChecklistSelectAllText = AppConfig.Translate.GetValue("CHECKLIST_CLEAR_SELECT_ALL");
					if (_clearedObject.ClearedQuestions.Count > 0)
					{
						// The cleared-question record is serialized to JSON and sent as split
						// data, only when at least one question was cleared.
						_loggingService.SendEventWithSplitData("Cleared Checklist Questions", Newtonsoft.Json.JsonConvert.SerializeObject(_clearedObject), Common.Core.Settings.AppVersion, Common.Core.Settings.UserRole, Common.Core.Settings.AssignedStoreName);
					}
					_clearedObject.ClearedQuestions.Clear();
					_clearedObject = null;
				}
				catch (Exception ext)
				{

					// Failures are logged and swallowed. The UI keeps whatever state it reached
					// before the exception.
					ext.Log(nameof(ChecklistViewModel), nameof(ClearChecklistAsync), ext.Message);
				}
			}
			PerfLogger.EndLog("ChecklistViewModel.ClearChecklist", "End ClearChecklist");
		}



		/// <summary>
		/// Clears the autoresponse questions method.
		/// </summary>
		private void ClearAutoresponseQuestions(bool isChild)
		{
			// Applies only to checklists that are not quality control; quality-control checklists
			// use ClearBestBurgerAutoResponseQuestions instead.
			if (!SelectedChecklist.IsQualityControlChecklist)
			{
				// Keeps only the available auto-response questions in the same parent or child
				// group as the question being cleared.
				var autoresponseQuestions = SelectedChecklist.Questions.Where(c => (c.QuestionType == ChecklistQuestionType.AutoResponseComplianceYesNo.ToString() || c.QuestionType == ChecklistQuestionType.AutoResponsePreferredYesNo.ToString()) && c.IsQuestionNotAvailable == false && c.IsChild == isChild).ToList();
				if (autoresponseQuestions.IsNullOrCountZero())
				{
					return;
				}

				autoresponseQuestions.OrderBy(c => c.QuestionSort);
				foreach (var question in autoresponseQuestions) //get autoresponse questions
				{
					// Takes the available temperature questions of the same group that sort before
					// this auto-response question.
					var currentChecklistQuestions =
					SelectedChecklist.Questions
						.Where(
							q => 
								(q.QuestionType == ChecklistQuestionType.AutoAdvanceTemperature.ToString() || q.QuestionType == ChecklistQuestionType.Temperature.ToString() )
								&& q.QuestionSort < question.QuestionSort && q.IsQuestionNotAvailable == false && q.IsChild == isChild).ToList();
					if (currentChecklistQuestions == null || currentChecklistQuestions.Count == 0)
					{
						// Only the current question is skipped when it has no earlier
						// temperature questions; a later one may still have some.
						continue;
					}
					// ObservedQuestions limits the check to the last N earlier temperature
					// questions in list order. For example, with 5 earlier questions and N = 2,
					// Skip(3) keeps the last two. With N = 5 and 3 earlier questions, Skip(-2)
					// keeps all three. With N = 0 none remain, and nothing is marked.
					if (question.ObservedQuestions.HasValue && !SelectedChecklist.IsQualityControlChecklist)
					{
						currentChecklistQuestions = currentChecklistQuestions.Skip(currentChecklistQuestions.Count - question.ObservedQuestions.Value).ToList();
					}
					if (currentChecklistQuestions != null && currentChecklistQuestions.Count > 0)
					{
						// Only marks the auto-response question for clearing; the caller's loop
						// does the actual clearing when it reaches that question.
						if (currentChecklistQuestions.Any(x => x.IsQuestionSelectedToClear))
						{
							question.IsQuestionSelectedToClear = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Clears the qna parent question method.
		/// </summary>
		private void ClearQnaParentQuestion()
		{
			// Follows the same clearing sequence as the confirmed branch of ClearChecklistAsync.
			// It has no confirmation, no auto-response marking for non-quality-control checklists,
			// no counters and no logging.
			if (SelectedChecklist.Questions != null && SelectedChecklist.Questions.Count > 0)
			{
				foreach (var item in SelectedChecklist.Questions)
				{
					if (item.IsClearQuestionEnabled && item.IsQuestionSelectedToClear)
					{
						if (SelectedChecklist.IsQualityControlChecklist)
						{
							if (item.QuestionType == ChecklistQuestionType.AutoAdvanceTemperature.ToString() ||
								item.QuestionType == ChecklistQuestionType.Temperature.ToString())
								ClearBestBurgerAutoResponseQuestions();
						}

						if (item.IsTriggerQuestion)
						{
							//Clear child questions
							ClearChildQuestion(item);
							if (SelectedChecklist.IsQualityControlChecklist)
							{
								ClearBestBurgerAutoResponseQuestions();
							}
						}

						ClearChecklistQuestion(item);
					}
				}
			}
		}


		/// <summary>
		/// Clears the BestBurger autoresponse questions method.
		/// </summary>
		private void ClearBestBurgerAutoResponseQuestions()
		{
			// Marks every auto-response question in the checklist, whatever its group,
			// availability or position. As elsewhere, the marking takes effect only when a
			// clearing loop reaches each question.
			var autoresponseQuestions = SelectedChecklist.Questions.Where(x => x.QuestionType == ChecklistQuestionType.AutoResponsePreferredYesNo.ToString() || x.QuestionType == ChecklistQuestionType.AutoResponseComplianceYesNo.ToString()).ToList();

			foreach (var question in autoresponseQuestions) //get autoresponse questions
			{
				question.IsQuestionSelectedToClear = true;
			}
		}
		#endregion
		#endregion
	}
}
