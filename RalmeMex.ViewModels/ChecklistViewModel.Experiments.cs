/*
 * Keeps the checklist's working question list, AppState.Checklist.ChecklistQuestions, in step with
 * the user's answers, using AppState.Checklist.FlattenedQuestions as the full pool of questions.
 * ValidateQuestion is the entry point for an answered question: it branches on IsResponded and
 * IsCompliant, clears stale copies with DependentQuestionReset, and hands off to AddQuestion,
 * which calls AddToQuestions to insert the entry, mark it responded and save and sync on a
 * background task. SelectRadioButton writes selected responses into the triggering question's
 * preferred history and may pull in relay children. AddToCurrentLevel and
 * AddAllTriggeredQuestionsToCurrentLevel add triggered children recursively, capped through
 * QuestionCountWithTriggerChild. The translation helpers overwrite question and content text with
 * the selected checklist's language.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using System.Net.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RalmeMex.Entities;
using System.IO;
using System.Collections.Generic;
using RalmeMex.Models;
using RalmeMex.Services;
using System.Text.RegularExpressions;
using RalmeMex.DataServices;
using RalmeMex.Common;
using Bratero.CustomerAuditApplication;
using RalmeMex.Interfaces.DataServices;
using RalmeMex.Interfaces;
using RalmeMex.Views;
using RalmeMex.Common.Services;
using RalmeMex.Interfaces.ViewModels;

namespace RalmeMex.ViewModels
{
    public partial class ChecklistViewModel : BaseViewModel, IChecklistViewModel, ICustomPopUp
    {
        #region Experiments and pending changes

        /// <summary>
        /// Turns off the clear option on temperature questions in the working list that have no
        /// food items, or whose items all read the translated "no product available" text. Both
        /// sides are lowered before comparing, so the match ignores case. Other question types, and
        /// questions whose clear option is already off, are left as they are.
        /// </summary>
        private void UpdateWorkflowQuestions()
        {
            var questionsToUpdate = AppState.Checklist.ChecklistQuestions
                .Where(a => a.IsClearQuestionEnabled == true)
                .ToList();

            foreach (var questionToUpdate in questionsToUpdate)
            {
                if (questionToUpdate.QuestionType == "Temperature")
                {
                    if (questionToUpdate.FoodItems.Count != 0)
                    {
                        if (questionToUpdate.FoodItems.Count > 0)
                        {
                            // All is only reached with at least one item. With two items both
                            // reading "No Product Available", the flag goes false; if one item
                            // names a real food, it stays true.
                            if (questionToUpdate.FoodItems.All(x => x.Text.ToLower() == AppConfig.Translate.GetValue("NO_PRODUCT_AVAILABLE").ToLower()))
                                questionToUpdate.IsClearQuestionEnabled = false;
                        }
                    }
                    else
                        questionToUpdate.IsClearQuestionEnabled = false;
                }
                else
                    continue;

            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns true when the selected checklist is neither active nor submitted. In that case
        /// it also stamps the completion time, saves it and shows an error popup. There is no
        /// await, so the work runs synchronously up to the queued calls. Any exception is logged
        /// and reported as false, so callers then carry on as if the checklist were active.
        /// </summary>
        private async Task<bool> IsChecklistNotActive()
        {
            try
            {
                if (!(SelectedChecklist.IsActive || SelectedChecklist.IsSubmitted))
                {
                    // The expiration time is copied into CompletionDateTime before the save is
                    // queued, so the saved time info carries it.
                    SelectedChecklist.CompletionDateTime = SelectedChecklist.ExpirationDateTime;
                    // The save is fire-and-forget: it is not awaited, and an exception thrown
                    // inside it is not seen here.
                    _ = Task.Run(() =>
                    {
                        _checklistStatusService.SaveChecklistTimeInfo(SelectedChecklist);
                    });

                    // Popup navigation is UI work, so it is queued on the main thread. The method
                    // returns true before the popup is shown.
                    MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        await PopupNavigation.PushAsync(new ErrorPopup(AppConfig.Translate.GetValue("CHECKLIST_NO_LONGER_ACTIVE")), true);
                    });

                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                ex.Log(nameof(ChecklistViewModel));
                return false;
            }

        }

        /// <summary>
        /// Decides how a just-answered question is merged into the working list. An already
        /// responded question only refreshes its response state and saves. A question with a
        /// selected response, or the request-corrective-action prompt, is then split on IsCompliant
        /// being null, true or false. Each branch removes copies triggered by another parent and
        /// resets same-Id entries. In workflow view it adds the question when it is missing and
        /// saves; outside it, it adds only when no copy with the same trigger exists. Returns true
        /// when a branch handled the question, and false otherwise.
        /// </summary>
        private async Task<bool> ValidateQuestion(ChecklistQuestion ques)
        {
            var result = false;

            // Auto-response yes/no trigger questions are gathered first, so that each RemoveAll
            // below keeps them even when they share the answered question's Id.
            var autorespYesNoTriggers = AppState.Checklist.FlattenedQuestions
                .Where(x =>
                (x.QuestionType == QuestionType.AutoResponsePreferredYesNo || x.QuestionType == QuestionType.AutoResponseComplianceYesNo) && x.IsTriggerType).ToList();

            ques.RaiseOnChange = true;

            if (ques.IsResponded)
            {
                SelectRadioButton(ques);

                // Drops copies of this question that were added under a different trigger. For
                // example, Id 7 added under trigger 3 is removed when Id 7 is answered under
                // trigger 5, unless that copy is one of the auto-response yes/no triggers.
                AppState.Checklist.ChecklistQuestions.RemoveAll(x => x.Id == ques.Id && x.TriggerQuestionID != ques.TriggerQuestionID && autorespYesNoTriggers.Contains(x) == false);

                // Clears IsResponded and IsCompliant on every entry in the flattened set that
                // shares this Id.
                DependentQuestionReset(ques);

                //this is for Attempt answer Mandatory Question
                foreach (var q in AppState.Checklist.ChecklistQuestions)
                    q.RaiseOnChange = true;

                // Completion counts are recomputed after the flags change and before the save is
                // queued.
                AppState.Checklist.SetCompletedQuestions();

                // Save and sync run together on an untracked background task, and true is returned
                // at once without waiting for them.
                var _ = Task.Run(() =>
                {
                    _checklistRecordService.Save(SelectedChecklist, ExecutedQuestions, ConfigUpdateNeeded);
                    SyncChecklist();
                });
                return true;
            }
            else if (ques.QuestionResponses.Any(x => x.IsSelected) || ques.Text.Trim() == AppConfig.Translate.GetValue("REQUEST_CORRECTIVE_ACTION"))
            {

                // A null IsCompliant means the selected response does not decide compliance on its
                // own.
                if (ques.IsCompliant == null)
                {
                    SelectRadioButton(ques);

                    AppState.Checklist.ChecklistQuestions.RemoveAll(x => x.Id == ques.Id && x.TriggerQuestionID != ques.TriggerQuestionID && autorespYesNoTriggers.Contains(x) == false);

                    DependentQuestionReset(ques);

                    if (IsWorkflowView)
                    {
                        if(ques.QuestionType == QuestionType.ManualResponsePreferred)
                        {
                            // For preferred questions, a history showing a new item or any counted
                            // preferred questions lowers a required corrective action to not
                            // required. The check at 139 runs afterwards, so an empty history, or
                            // one with nothing shown, makes it required again even when this one
                            // matched.
                            if(AppState.Preferred.PreferredHistory.Any(q => q.Answer == QuestionResponseTypes.NewItemAdded || q.PreferredQuestionsCount != 0) && ques.ForceCorrectiveActionOption == QuestionResponseTypes.CorrectiveActionOptionRequired)
                                ques.ForceCorrectiveActionOption = QuestionResponseTypes.NoCorrectiveActionOptionRequired;

                            if(AppState.Preferred.PreferredHistory.Count == 0 || AppState.Preferred.PreferredHistory.All(x => x.IsShow == false))
                                ques.ForceCorrectiveActionOption = QuestionResponseTypes.CorrectiveActionOptionRequired;
                        }

                        // In workflow view, presence is tested by Id and QuestionKey. Outside
                        // workflow view, the branch below tests by Id and TriggerQuestionID
                        // instead.
                        if (AppState.Checklist.ChecklistQuestions.Any(x => x.Id == ques.Id && x.QuestionKey == ques.QuestionKey) == false)
                            AddQuestion(ques);

                        var _ = Task.Run(() =>
                        {
                            _checklistRecordService.Save(SelectedChecklist, ExecutedQuestions, ConfigUpdateNeeded);
                            SyncChecklist();
                        });
                        
                        AppState.Checklist.SetCompletedQuestions();
                        return true;

                    }
                    else if (AppState.Checklist.ChecklistQuestions.Any(x => x.Id == ques.Id && x.TriggerQuestionID == ques.TriggerQuestionID) == false)
                    {
                        // This point is reached outside workflow view only when no working entry
                        // has this Id under the same trigger.
                        if(ques.QuestionType == QuestionType.ManualResponsePreferred)
                        {
                            // When no preferred questions are loaded, a corrective action is made
                            // required for this preferred question.
                            if(AppState.Preferred.AllQuestions.Count == 0)
                                ques.ForceCorrectiveActionOption = QuestionResponseTypes.CorrectiveActionOptionRequired;
                        }
                          

                        // With IsCompliant null, AddQuestion only acts when the type is
                        // ManualResponsePreferred. For other types this call leaves the list
                        // unchanged, but the method still returns true.
                        AddQuestion(ques);

                        return true;
                    }
                }
                else if (ques.IsCompliant.Value == true)
                {
                    AppState.Checklist.ChecklistQuestions.RemoveAll(x => x.Id == ques.Id && x.TriggerQuestionID != ques.TriggerQuestionID && autorespYesNoTriggers.Contains(x) == false);

                    DependentQuestionReset(ques);

                    // Only top-level questions (no trigger) take the workflow path. A triggered
                    // child in workflow view falls through to the trigger-based presence check
                    // below.
                    if (IsWorkflowView && ques.TriggerQuestionID == null)
                    {
                        if (AppState.Checklist.ChecklistQuestions.Any(x => x.Id == ques.Id && x.QuestionKey == ques.QuestionKey) == false)
                            AddQuestion(ques);

                        var _ = Task.Run(() =>
                        {
                           _checklistRecordService.Save(SelectedChecklist, ExecutedQuestions, ConfigUpdateNeeded);
                           SyncChecklist();
                        });

                        AppState.Checklist.SetCompletedQuestions();
                        return true;
                    }
                    else if (AppState.Checklist.ChecklistQuestions.Any(x => x.Id == ques.Id && x.TriggerQuestionID == ques.TriggerQuestionID) == false)
                    {
                        AddQuestion(ques);

                        return true;
                    }
                }
                else if (ques.IsCompliant.Value == false)
                {
                    if (ques.IsResponded)
                        return true;

                    AppState.Checklist.ChecklistQuestions.RemoveAll(x => x.Id == ques.Id && x.TriggerQuestionID != ques.TriggerQuestionID && autorespYesNoTriggers.Contains(x) == false);

                    DependentQuestionReset(ques);

                    if (IsWorkflowView)
                    {
                        // For non-compliant answers, the presence test also requires the
                        // SingleTextCorrectiveAction type, so a same-Id entry of another type does
                        // not stop the question from being added.
                        if (AppState.Checklist.ChecklistQuestions.Any(x => x.Id == ques.Id && x.QuestionKey == ques.QuestionKey && x.QuestionType == QuestionType.SingleTextCorrectiveAction) == false)
                            AddQuestion(ques);

                        var _ = Task.Run(() =>
                        {
                            _checklistRecordService.Save(SelectedChecklist, ExecutedQuestions, ConfigUpdateNeeded);
                            SyncChecklist();
                        });

                        AppState.Checklist.SetCompletedQuestions();
                        return true;
                    }
                    else if (AppState.Checklist.ChecklistQuestions.Any(x => x.Id == ques.Id && x.TriggerQuestionID == ques.TriggerQuestionID && x.QuestionType == QuestionType.SingleTextCorrectiveAction) == false)
                    {
                        AddQuestion(ques);

                        return true;
                    }
                }
            }

            // Reached when no add path ran, for example when no response is selected or the
            // question is already present. The result is false.
            return result;
        }

        /// <summary>
        /// Looks up a triggered child by Id that has a parent trigger, removes that parent's
        /// top-level entry from the working list, then clears the child's trigger, response and
        /// compliance flags, plus its food data when it is a temperature question.
        /// </summary>
        private void ResetQuestion(int triggerChildQuestionID)
        {
            var selQues = AppState.Checklist.FlattenedQuestions.FirstOrDefault(x => x.IsTriggeredChild && x.Id == triggerChildQuestionID && x.TriggerQuestionID != null);

            if (selQues != null)
            {
                // For example, child 12 triggered by 4 removes the working entry with Id 4 that
                // has no trigger of its own.
                AppState.Checklist.ChecklistQuestions.RemoveAll(x => x.Id == selQues.TriggerQuestionID && x.TriggerQuestionID == null);

                selQues.IsTriggerType = false;
                selQues.IsResponded = false;
                selQues.IsCompliant = null;

                if (selQues.IsTemperatureType)
                {
                    ClearTemperatureOptions(selQues);
                }

                if (selQues.IsTriggerType)
                {
                    var chk = AppState.Checklist.FlattenedQuestions.AsEnumerable().FirstOrDefault(x => x.Id == selQues.Id);
                    if (chk != null)
                        chk.IsResponded = false;
                }
                else if (selQues.QuestionResponses.Count == 0 && (!selQues.IsTriggeredChild && selQues.IsTextType == false))
                {
                    var ques = AppState.Checklist.FlattenedQuestions.AsEnumerable().FirstOrDefault(x => x.Id == selQues.Id);

                    if (ques != null)
                    {
                        ques.IsResponded = false;
                        ques.IsItemSelected = false;
                        ques.IsCompliant = null;

                        foreach (var item in AppState.Checklist.ChecklistQuestions)
                            item.IsItemSelected = false;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the question count that callers compare with ParStockMaxQuestions. The base is
        /// questionCount, or the number of responded working entries when questionCount is 0. When
        /// the hierarchy lists trigger children rooted at ques, one is added for each matching
        /// child not yet counted. For example, questionCount 3 plus two selected single-choice
        /// actions, each with a matching hierarchy row and none counted, gives 5. If the hierarchy
        /// has rows but none for ques, it calls ResetQuestion(ques.Id) as a side effect and returns
        /// the base count.
        /// </summary>
        private int QuestionCountWithTriggerChild(int questionCount, ChecklistQuestion ques)
        {
            if (AppState.Hierarchy.TriggerChildQuestions != null)
            {
                if (AppState.Hierarchy.TriggerChildQuestions.Any(x => x.RootQuestionId == ques.Id))
                {
                    var childQuestion = AppState.Hierarchy.TriggerChildQuestions.Where(x => x.RootQuestionId == ques.Id).ToList();

                    int trigCount = 0;

                    if (ques.QuestionType == QuestionType.ManualResponseSingle || ques.QuestionType == QuestionType.ManualResponseSingleDropDown)
                    {
                        if (ques.IsItemSelected && ques.IsTriggerType)
                        {
                            ques.CorrectiveActions.ForEach(x =>
                            {
                                if (x.IsItemSelected)
                                {
                                    var trigCorrAction = childQuestion.FirstOrDefault(y => y.ChildQuestionId == x.Id && y.ResponseValue == x.Text);

                                    if (trigCorrAction != null)
                                    {
                                        var questionList = AppState.Checklist.FlattenedQuestions.Where(q => q.TriggerQuestionID == ques.Id && q.Id == x.Id).ToList();

                                        var isChildCounted = questionList.Any(a => a.IsTriggeredChild == false);
                                        // A child counts as already present when a copy triggered
                                        // by ques exists with IsTriggeredChild false. In that case
                                        // nothing is added; otherwise the count goes up by one.
                                        trigCount = isChildCounted == true ? trigCount : trigCount + 1;
                                    }
                                }
                            });
                        }
                    }
                    else
                    {
                        // With no selected corrective action, responseValue is null, and the match
                        // below then needs a hierarchy row whose ResponseValue is also null.
                        var responseValue = ques.CorrectiveActions.Any(x => x.IsItemSelected) ? ques.FindSelectedAnswer() : null;

                        // The response value is compared ordinally, so "Yes" and "yes" are
                        // different.
                        var TriggerChildQuestion = AppState.Hierarchy.TriggerChildQuestions.FirstOrDefault(x => x.RootQuestionId.Equals(ques.Id) && string.Equals(x.ResponseValue, responseValue, StringComparison.Ordinal));

                        if (TriggerChildQuestion != null)
                        {
                            var questionList = AppState.Checklist.FlattenedQuestions.Where(q => q.TriggerQuestionID == ques.Id).ToList();

                            var isChildCounted = questionList.Any(a => a.IsTriggeredChild == false);
                            trigCount = isChildCounted == true ? trigCount : trigCount + 1;
                        }
                    }

                    int totalQCount = 0;

                    // Zero is read as "use the responded count". For example, 0 passed in with 6
                    // responded working entries gives a base of 6.
                    if (questionCount == 0)
                    {
                        int respondCount = AppState.Checklist.ChecklistQuestions.Count(r => r.IsResponded);
                        totalQCount = respondCount;
                    }
                    else
                        totalQCount = questionCount;

                    return totalQCount + trigCount;

                }
                else
                {
                    // Only reached when the hierarchy has trigger children but none rooted at this
                    // question.
                    ResetQuestion(ques.Id);
                }
            }

            if (questionCount == 0)
            {
                int respondCount = AppState.Checklist.ChecklistQuestions.Count(r => r.IsResponded);
                return respondCount;
            }

            return questionCount;
        }

        /// <summary>
        /// FoodItems is replaced with an empty list rather than null, so callers that read
        /// FoodItems.Count, such as UpdateWorkflowQuestions, find zero items.
        /// </summary>
        private void ClearTemperatureOptions(ChecklistQuestion question)
        {
            question.FoodTypeOptions = null;
            question.FoodItems = new List<FoodItem>();
            question.IsResponded = false;
            question.IsCompliant = null;
        }

        /// <summary>
        /// Every flattened entry sharing ques.Id is cleared, including ques itself when it is in
        /// that set. Callers that want the question marked as answered must call AddToQuestions
        /// after this, because that call sets IsResponded back to true.
        /// </summary>
        private void DependentQuestionReset(ChecklistQuestion ques)
        {
            foreach (var quest in AppState.Checklist.FlattenedQuestions.Where(x => x.Id == ques.Id))
            {
                quest.IsResponded = false;
                quest.IsCompliant = null;

                if (quest.IsTemperatureType)
                {
                    ClearTemperatureOptions(quest);
                }
            }
        }

        /// <summary>
        /// The AddQuestion method Adds the Selected Question in to Questions List View
        /// </summary>
        /// <param name="ques">ques</param>
        private void AddQuestion(ChecklistQuestion ques)
        {
            // A compliant answer removes working entries whose Id is CurrentQuestionId when the
            // question is top level or its trigger Id is below the current Id. It then resets,
            // inserts, clears future levels, updates the response index and removes the parent's
            // done answer. DependentQuestionReset must run before AddToQuestions; in the reverse
            // order, IsResponded would end up false.
            if (ques.IsCompliant == true)
            {
                //remove all future questions.
                if (ques.TriggerQuestionID == null)
                    AppState.Checklist.ChecklistQuestions.RemoveAll(x => x.Id == AppState.Checklist.CurrentQuestionId);
                else if(ques.TriggerQuestionID < AppState.Checklist.CurrentQuestionId)
                    AppState.Checklist.ChecklistQuestions.RemoveAll(x => x.Id == AppState.Checklist.CurrentQuestionId);

                DependentQuestionReset(ques);

                AddToQuestions(ques);

                AppState.Checklist.ClearFutureLevels(ques);
                AppState.Checklist.UpdateResponseIndex(ques);
                AppState.Checklist.RemoveDoneAnswer(ques.TriggerQuestionID);
            }
            else if (ques.QuestionType == QuestionType.ManualResponsePreferred && (ques.IsCompliant ?? true) == false)
            {
                // This non-compliant preferred path uses <= where the compliant path uses <. With
                // trigger 5 and current question 5, the current entries are removed here but kept
                // there.
                if (ques.TriggerQuestionID == null)
                    AppState.Checklist.ChecklistQuestions.RemoveAll(x => x.Id == AppState.Checklist.CurrentQuestionId);
                else if(ques.TriggerQuestionID <= AppState.Checklist.CurrentQuestionId)
                    AppState.Checklist.ChecklistQuestions.RemoveAll(x => x.Id == AppState.Checklist.CurrentQuestionId);

                DependentQuestionReset(ques);

                AddToQuestions(ques);

                AppState.Checklist.ClearFutureLevels(ques);
                AppState.Checklist.UpdateResponseIndex(ques);
                AppState.Checklist.RemoveDoneAnswer(ques.TriggerQuestionID);
            }
            else if (ques.QuestionType == QuestionType.ManualResponsePreferred)
            {
                // The product usage update decides the outcome. When it fails, compliance and
                // every selected response are cleared, which undoes the answer. This path never
                // calls RemoveDoneAnswer.
                if (_preferredService.UpdateProductUsageStatus(ques))
                {
                    //remove all future questions.
                    if (ques.TriggerQuestionID == null)
                        AppState.Checklist.ChecklistQuestions.RemoveAll(x => x.Id == AppState.Checklist.CurrentQuestionId);
                    else if(ques.TriggerQuestionID < AppState.Checklist.CurrentQuestionId)
                        AppState.Checklist.ChecklistQuestions.RemoveAll(x => x.Id == AppState.Checklist.CurrentQuestionId);

                    DependentQuestionReset(ques);

                    AddToQuestions(ques);

                    AppState.Checklist.ClearFutureLevels(ques);
                    AppState.Checklist.UpdateResponseIndex(ques);
                }
                else
                {
                    ques.IsCompliant = null;
                    foreach (var item in ques.QuestionResponses.Where(x => x.IsSelected == true))
                        item.IsSelected = false;
                }
            }
        }

        /// <summary>
        /// Puts a single entry for the question into the working list, marks it responded,
        /// recomputes completion and queues a background save and sync.
        /// </summary>
        private void AddToQuestions(ChecklistQuestion ques)
        {
            var autorespPrefQuestions = AppState.Checklist.FlattenedQuestions.Where(x => x.QuestionType == QuestionType.AutoResponsePreferredYesNo);

            // A trigger-type question first removes non-child entries with its Id, then every
            // entry sharing its trigger Id, then every entry sharing its QuestionKey. A null
            // trigger Id matches all top-level entries, and a null key matches all keyless
            // entries.
            if (ques.IsTriggerType)
            {
                if (!AppState.Checklist.ChecklistQuestions.Any(x => x.Id == ques.Id && x.TriggerQuestionID == ques.TriggerQuestionID))
                {
                    AppState.Checklist.ChecklistQuestions.RemoveAll(x => x.Id == ques.Id && !x.IsChild);
                    AppState.Checklist.ChecklistQuestions.RemoveAll(x => x.TriggerQuestionID == ques.TriggerQuestionID);
                    AppState.Checklist.ChecklistQuestions.RemoveAll(x => x.QuestionKey == ques.QuestionKey);

                    AppState.Checklist.ChecklistQuestions.Add(ques);
                }
                else
                {
                    AppState.Checklist.ChecklistQuestions.RemoveAll(x => x.Id == ques.Id && !x.IsChild);
                    AppState.Checklist.ChecklistQuestions.RemoveAll(x => x.TriggerQuestionID == ques.TriggerQuestionID);
                    AppState.Checklist.ChecklistQuestions.RemoveAll(x => x.QuestionKey == ques.QuestionKey);

                    AppState.Checklist.ChecklistQuestions.Add(ques);
                }

            }
            else
            {
                // Any auto-response preferred question in the flattened set makes this true. Then
                // only same-Id, same-trigger entries that are not auto-response preferred are
                // replaced; otherwise every same-Id entry is removed.
                if(AppState.Checklist.FlattenedQuestions.Any(x => autorespPrefQuestions.Any(y => y.Id == x.Id)))
                {
                    AppState.Checklist.ChecklistQuestions.RemoveAll(x => x.Id == ques.Id && x.TriggerQuestionID == ques.TriggerQuestionID && autorespPrefQuestions.Any(y => y.Id == x.Id) == false);
                }
                else
                    AppState.Checklist.ChecklistQuestions.RemoveAll(x => x.Id == ques.Id);

                AppState.Checklist.ChecklistQuestions.Add(ques);
            }

            // IsResponded is set after insertion, so any reset done by the caller beforehand does
            // not undo it.
            ques.IsResponded = true;
            AppState.Checklist.SetCompletedQuestions();

            // The save and sync are not awaited, so they can finish after the caller has moved on.
            var _ = Task.Run(() =>
            {
                _checklistRecordService.Save(SelectedChecklist, ExecutedQuestions, ConfigUpdateNeeded);
                SyncChecklist();
            });
        }

        /// <summary>
        /// Acts on iOS only, passing the bare file name; for example, "/media/clip.mp4" becomes
        /// "clip". On other platforms nothing happens.
        /// </summary>
        private void DeleteImageFromIOSGallery(string videoImagePath)
        {
            if (DeviceInfo.Platform == DevicePlatform.iOS)
            {
                var fileName = Path.GetFileNameWithoutExtension(videoImagePath);
                _cameraService.DeleteForiOS(fileName);
            }
        }


        /// <summary>
        /// The SelectRadioButton method selects radio button based on ques question response
        /// </summary>
        /// <param name="ques">ques</param>
        private void SelectRadioButton(ChecklistQuestion ques)
        {
            // Snapshot of the working entries with other Ids, used by the next filter. The line
            // below clears IsResponded on all of them.
            var availableQuestions = AppState.Checklist.ChecklistQuestions.Where(x => x.Id != ques.Id).ToList();
            AppState.Checklist.ChecklistQuestions.Where(x => x.Id != ques.Id).ToList().ForEach(x => x.IsResponded = false);

            AppState.Checklist.ChecklistQuestions.Where(x => availableQuestions.Any(z => z.Id == x.Id && z.QuestionKey == x.QuestionKey && z.Id != ques.Id &&
                (z.QuestionType == QuestionType.AutoResponsePreferredYesNo || z.QuestionType == QuestionType.AutoResponseComplianceYesNo))).ToList().ForEach(x => x.IsResponded = false);

            // Corrective-action text questions stop here, after the other entries are cleared, so
            // their own flags and the response history are left unchanged.
            if (ques.QuestionType == QuestionType.SingleTextCorrectiveAction)
                return;

            // Both early cases need ques not yet responded, and no flattened same-Id entry that
            // has a QuestionKey. Otherwise every same-Id working entry, except the
            // request-corrective-action prompt, is marked responded.
            if (AppState.Checklist.ChecklistQuestions.Any(x => x.Id == ques.Id && x.QuestionResponses.Any(a => a.IsSelected) && ques.IsResponded == false && x.QuestionType == null && x.Text != AppConfig.Translate.GetValue("REQUEST_CORRECTIVE_ACTION")) &&
           !AppState.Checklist.FlattenedQuestions.Any(x => x.Id == ques.Id && x.QuestionKey != null))
                ques.IsResponded = true;
            else if (AppState.Checklist.ChecklistQuestions.Any(x => x.Id == ques.Id && ques.IsResponded == false && x.IsCompliant != null && x.QuestionType == null) &&
                     !AppState.Checklist.FlattenedQuestions.Any(x => x.Id == ques.Id && x.QuestionKey != null))
                ques.IsResponded = true;
            else
                AppState.Checklist.ChecklistQuestions.Where(x => x.Id == ques.Id && x.Text != AppConfig.Translate.GetValue("REQUEST_CORRECTIVE_ACTION")).ToList().ForEach(x => x.IsResponded = true);

            if (ques.IsResponded == false)
                AppState.Checklist.ChecklistQuestions.Where(x => x.Id == ques.Id && x.Text != AppConfig.Translate.GetValue("REQUEST_CORRECTIVE_ACTION")).ToList().ForEach(a => a.IsResponded = true);

            // A trigger-type question marks every same-Id entry in the flattened set as responded,
            // not just the working entries.
            if (ques.IsTriggerType)
                AppState.Checklist.FlattenedQuestions.Where(x => x.Id == ques.Id).ToList().ForEach(a => a.IsResponded = true);

            ChecklistQuestion triggerQues;

            // Preferred history is recorded on the parent that triggered this question, or on the
            // question itself when it is top level.
            if (ques.TriggerQuestionID != null)
                triggerQues = AppState.Checklist.FlattenedQuestions.AsEnumerable().FirstOrDefault(x => x.Id == ques.TriggerQuestionID);
            else
                triggerQues = ques;

            foreach (var tq in ques.QuestionResponses)
            {
                // A selected new-item response while the discard flag is set ends the loop, so
                // responses after it are not recorded. An unselected new-item response resets that
                // flag in the else branch.
                if (tq.IsSelected)
                {
                    //INC0213185
                    //New item warning (if added) can be dismissed from warning popup if the question is answered in text
                    //and present pontential contradictory for Single yes/no question which was for preferred product.
                    if (tq.Answer == QuestionResponseTypes.NewItemAdded && _preferredService.NewProductWarningDiscardedFlag.Value)
                        break;

                    tq.QuestionId = ques.Id;

                    // The answer history keeps one entry per distinct Answer text. Answer and
                    // ProductAvailable are overwritten, so the last selected response wins.
                    if (!triggerQues.PreferredHistory.AnswerHistory.Any(x => x.Answer == tq.Answer))
                        triggerQues.PreferredHistory.AnswerHistory.Add(tq);

                    triggerQues.PreferredHistory.Answer = tq.Answer;
                    triggerQues.PreferredHistory.ProductAvailable = tq.IsProductAvailable;

                    // The parent's compliance follows the last selected response processed in this
                    // loop.
                    triggerQues.IsCompliant = tq.IsCompliant;

                    // Relay children are only considered for auto responses or advanced questions,
                    // and only when no relay response for this root and answer is already
                    // recorded.
                    if ((tq.IsAutoResponse == true || ques.IsAdvancedQuestion == true) && !AppState.Checklist.RelayResponses.Any(x => x.RootQuestionId == ques.Id && x.RelayAnswer == tq.Answer))
                    {
                        var relayRespones = AppState.Checklist.Deserialized.RelayResponses;

                        if (relayRespones is not null)
                        {
                            var CurrentRelayResponses = relayRespones.Where(x => x.RootQuestionId == ques.Id).ToList();

                            var CurrentRelayResponse = CurrentRelayResponses.FirstOrDefault(x => x.RelayAnswer == tq.Answer);

                            // Only relay responses whose action is AutoResponseCategory pull in
                            // children.
                            if (CurrentRelayResponse != null && CurrentRelayResponse.RelayActionTaken == QuestionResponseTypes.AutoResponseCategory)
                            {
                                if (CurrentRelayResponse.Children != null)
                                {
                                    // Children are added only when the count stays within
                                    // ParStockMaxQuestions. For example, 3 children plus 1
                                    // uncounted trigger child gives 4, which is checked against
                                    // the limit. This count can also call ResetQuestion.
                                    if (QuestionCountWithTriggerChild(CurrentRelayResponse.Children.Count, ques) <= AppConfig.ParStockMaxQuestions)
                                    {
                                        CurrentRelayResponse.Children.ForEach(x =>
                                        {
                                            // Children are deduplicated by ExternalId. First
                                            // throws InvalidOperationException when no
                                            // deserialized question has that ExternalId.
                                            if (AppState.Checklist.ChecklistQuestions.Any(q => q.ExternalId == x.ExternalId) == false)
                                                AppState.Checklist.ChecklistQuestions.Add(AppState.Checklist.Deserialized.ChecklistQuestions.First(q => q.ExternalId == x.ExternalId));
                                        });
                                    }
                                }
                                else
                                {
                                    // With no children listed, only the parent's compliance is
                                    // reapplied.
                                    triggerQues.IsCompliant = tq.IsCompliant;
                                }
                            }
                        }
                    }
                }
                else
                {
                    //INC0213185
                    //New item warning (if added) can be dismissed from warning popup if the question is answered in text
                    //and present pontential contradictory for Single yes/no question which was for preferred product.
                    if (tq.Answer == QuestionResponseTypes.NewItemAdded && _preferredService.NewProductWarningDiscardedFlag.Value)
                        _preferredService.NewProductWarningDiscardedFlag = false;
                }
            }
        }

        /// <summary>
        /// Gets the text of the ordered translated items.
        /// </summary>
        /// <param name="items">Items.</param>
        public void GetOrderedTranslatedItemsText(ref List<ChecklistQuestion> items)
        {
            // Works on each question in place. It applies the translation for the checklist's
            // language where one exists and keeps the original text otherwise. It also builds
            // validation text, clears CurrentQuestionId when it matches an item, flags unfinished
            // multi-select answers, and translates placeholders and response answers.
            foreach (var item in items)
            {
                if (item.TranslatedQuestionText.Any(x => x.LanguageCode == SelectedChecklist.LanguageCode))
                    item.Text = item.TranslatedQuestionText.First(x => x.LanguageCode == SelectedChecklist.LanguageCode).Text;

                var question = item;
                GetValidationTextFromValidCharacters(ref question);

                // If any item is the current question, the pointer resets to 0.
                if (item.Id == AppState.Checklist.CurrentQuestionId)
                    AppState.Checklist.CurrentQuestionId = 0;

                if (item.QuestionType == QuestionType.MultiSelect || item.QuestionType == QuestionType.MultiSelectDropDown || item.QuestionType == QuestionType.ManualResponseMass)
                {
                    // A mix of selected and unselected options that is not responded shows the
                    // first message. Options that are all selected but not responded show the
                    // second. For example, 1 of 3 chosen gives NO_ANSWER_SELECTED, and 3 of 3
                    // chosen gives ANSWER_MCQ.
                    if (item.QuestionResponses.Any(a => a.IsSelected == false) && item.QuestionResponses.Any(a => a.IsSelected == true) && item.IsResponded == false)
                    {
                        item.BackgroundColor = AppConfig.Questionerror;
                        item.ErrorMessage = AppConfig.Translate.GetValue("NO_ANSWER_SELECTED");
                    }
                    else if (item.QuestionResponses.Any(a => a.IsSelected == true) && item.IsResponded == false)
                    {
                        item.BackgroundColor = AppConfig.Questionerror;
                        item.ErrorMessage = AppConfig.Translate.GetValue("ANSWER_MCQ");
                    }
                }

                if (item.QuestionType == QuestionType.SingleTextCorrectiveAction)
                {
                    // The placeholder defaults to the untranslated expected answer and is
                    // overridden only when a translation for the language exists.
                    item.PlaceholderText = item.ExpectedAnswerText;
                    if (item.TranslatedExpectedAnswerText.Any(x => x.LanguageCode == SelectedChecklist.LanguageCode))
                        item.PlaceholderText = item.TranslatedExpectedAnswerText.First(x => x.LanguageCode == SelectedChecklist.LanguageCode).Text;
                }

                // Each response Answer is replaced in place, so the untranslated answer is no
                // longer kept on the item.
                for (int i = 0; i < item.QuestionResponses.Count; i++)
                {
                    if (item.QuestionResponses[i].TranslatedAnswer.Any(x => x.LanguageCode == SelectedChecklist.LanguageCode))
                        item.QuestionResponses[i].Answer = item.QuestionResponses[i].TranslatedAnswer.First(x => x.LanguageCode == SelectedChecklist.LanguageCode).Text;
                }
            }
        }

        /// <summary>
        /// Gets the text of the translated content.
        /// </summary>
        /// <param name="contents">Contents.</param>
        public void GetTranslatedContentText(ref List<ChecklistContent> contents)
        {
            // Body and description are translated independently; a missing translation leaves that
            // field as it was.
            foreach (var item in contents)
            {
                if (item.TranslatedContentBody.Any(x => x.LanguageCode == SelectedChecklist.LanguageCode))
                    item.ContentBody = item.TranslatedContentBody.First(x => x.LanguageCode == SelectedChecklist.LanguageCode).Text;

                if (item.TranslatedContentDescription.Any(x => x.LanguageCode == SelectedChecklist.LanguageCode))
                    item.ContentDescription = item.TranslatedContentDescription.First(x => x.LanguageCode == SelectedChecklist.LanguageCode).Text;
            }
        }

        /// <summary>
        /// Gets the text of the validation from valid characters.
        /// </summary>
        public void GetValidationTextFromValidCharacters(ref ChecklistQuestion checklistQuestion)
        {
            // A null Validation list is replaced with an empty one so that AddRange and ForEach
            // below can run.
            checklistQuestion.Validation = checklistQuestion.Validation is null ? new List<ExpectedAnswerValidation>() : checklistQuestion.Validation;

            // Entries are appended, not merged, so a second call on the same question appends
            // ValidationList again.
            if (checklistQuestion.ValidationList.Any())
                checklistQuestion.Validation.AddRange(checklistQuestion.ValidationList);

            if (checklistQuestion.QuestionType == QuestionType.Numeric || checklistQuestion.QuestionType == QuestionType.NumericMin ||
                checklistQuestion.QuestionType == QuestionType.NumericMax)
            {
                // Only empty ValidCharacters are filled. Numeric uses the question's own
                // ValidCharacters, or a translated default when that is null. NumericMin and
                // NumericMax join a translated prefix and ValidEntry with a space; for example,
                // ValidEntry "10" becomes the prefix followed by " 10".
                checklistQuestion.Validation.ForEach(x =>
                {
                     if (checklistQuestion.QuestionType == QuestionType.Numeric)
                    {
                        if (string.IsNullOrEmpty(x.ValidCharacters))
                        { 
                            if (checklistQuestion.ValidCharacters is null)
                                x.ValidCharacters = AppConfig.Translate.GetValue("NUMERIC_QUESTION");
                            else
                                x.ValidCharacters = checklistQuestion.ValidCharacters;
                        }
                        else
                            x.ValidCharacters = x.ValidCharacters;
                    }
                    else if (checklistQuestion.QuestionType == QuestionType.NumericMin)
                    {
                        if(string.IsNullOrEmpty(x.ValidCharacters))
                        x.ValidCharacters = string.Format("{0} {1}", AppConfig.Translate.GetValue("FOR_VALUES_ZERO_AND_ABOVE"), x.ValidEntry);
                        else
                            x.ValidCharacters = x.ValidCharacters;
                    }
                    else
                    {
                        if (string.IsNullOrEmpty(x.ValidCharacters))
                            x.ValidCharacters = string.Format("{0} {1}", AppConfig.Translate.GetValue("FOR_VALUES_ZERO_AND_BELOW"), x.ValidEntry);
                        else
                            x.ValidCharacters = x.ValidCharacters;
                    }
                });
            }

        }

        /// <summary>
        /// Any digit in the radio text makes the question non-compliant, and other non-blank text
        /// makes it compliant; for example, "abc1" gives false and "abc" gives true. Both cases set
        /// IsResponded to false, and blank text changes nothing. Regex.IsMatch throws when the text
        /// is null.
        /// </summary>
        private void CSMOrderEntryNotCompletedForSessionIgnoringInvalidValues(ChecklistQuestion ques)
        {
            Regex reg = new(@"[0-9]");

            bool isNotValid = reg.IsMatch(ques.RadioOptionText);

            if (isNotValid)
            {
                ques.IsCompliant = false;
                ques.IsResponded = false;
            }
            else if (string.IsNullOrWhiteSpace(ques.RadioOptionText) == false)
            {
                ques.IsCompliant = true;
                ques.IsResponded = false;
            }
        }

        /// <summary>
        /// Works like AddQuestion but also pulls in triggered children and reports success. Unlike
        /// AddQuestion, it does not remove entries by CurrentQuestionId. The non-compliant
        /// preferred path skips both the dependent reset and the child lookup. Returns false for a
        /// failed usage update and for any other non-compliant or unset case.
        /// </summary>
        private bool AddToCurrentLevel(ChecklistQuestion ques)
        {
            if (ques.IsCompliant == true)
            {
                // Children are added only while this workflow level is not in ClearedLevels; for
                // example, if level 2 is cleared, a level-2 answer adds no children.
                if (AppState.Checklist.Deserialized.ClearedLevels.Any(l => l.ClearedLevel == ques.WorkflowLevel) == false)
                    AddAllTriggeredQuestionsToCurrentLevel(ques);

                // The reset must come before AddToQuestions, which sets IsResponded back to true.
                DependentQuestionReset(ques);

                AddToQuestions(ques);

                AppState.Checklist.ClearFutureLevels(ques);
                AppState.Checklist.UpdateResponseIndex(ques);
                AppState.Checklist.RemoveDoneAnswer(ques.TriggerQuestionID);

                return true;
            }
            else if (ques.QuestionType == QuestionType.ManualResponsePreferred && (ques.IsCompliant ?? true) == false)
            {
                AddToQuestions(ques);

                AppState.Checklist.ClearFutureLevels(ques);

                AppState.Checklist.UpdateResponseIndex(ques);
                AppState.Checklist.RemoveDoneAnswer(ques.TriggerQuestionID);

                return true;
            }
            else if (ques.QuestionType == QuestionType.ManualResponsePreferred)
            {
                // When the usage update fails, compliance and the selected responses are cleared
                // so that the answer is undone.
                if (_preferredService.UpdateProductUsageStatus(ques))
                {
                    AddAllTriggeredQuestionsToCurrentLevel(ques);

                    DependentQuestionReset(ques);

                    AddToQuestions(ques);

                    AppState.Checklist.ClearFutureLevels(ques);
                    AppState.Checklist.UpdateResponseIndex(ques);

                    return true;
                }
                else
                {
                    ques.IsCompliant = null;
                    foreach (var item in ques.QuestionResponses.Where(x => x.IsSelected == true))
                        item.IsSelected = false;

                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Adds children triggered by ques that are not yet in the working list. The candidate set
        /// is the flattened pool minus the working list, using Except's default equality. The query
        /// is deferred, so each recursive call re-evaluates it and skips children already added.
        /// </summary>
        private void AddAllTriggeredQuestionsToCurrentLevel(ChecklistQuestion ques)
        {
            var Questions = AppState.Checklist.FlattenedQuestions.Except(AppState.Checklist.ChecklistQuestions);

            if (Questions.Any(x => x.TriggerQuestionID == ques.Id))
            {
                var questionList = Questions.Where(q => q.TriggerQuestionID == ques.Id).ToList();

                if (ques.QuestionType == QuestionType.MultiSelect || ques.QuestionType == QuestionType.MultiSelectDropDown)
                {
                    var selectedAnswers = ques.QuestionResponses.Where(item => item.IsSelected).ToList();

                    // Multi-select keeps triggered children whose RelayResponseValue equals the
                    // text of one of the selected answers.
                    questionList = questionList.Where(q => selectedAnswers.Exists(s => s.Answer == q.RelayResponseValue)).Where(x => x.IsTriggeredChild == true).ToList();
                }
                else if (ques.QuestionType == QuestionType.ManualResponseSingle || ques.QuestionType == QuestionType.ManualResponseSingleDropDown)
                {
                    if (ques.IsItemSelected)
                    {
                        // For single-choice questions, matching children are added directly here
                        // without the limit check. questionList is left unfiltered, so the capped
                        // loop below then considers every candidate triggered by this question.
                        ques.CorrectiveActions.ForEach(x =>
                        {
                            if (x.IsItemSelected)
                            {
                                var items = questionList.Where(q => q.Id == x.Id).ToList();

                                foreach (var item in items)
                                {
                                    if (item.IsTriggeredChild && item.RelayResponseValue == x.Text)
                                    {
                                        if (AppState.Checklist.ChecklistQuestions.Contains(item) == false)
                                            AppState.Checklist.ChecklistQuestions.Add(item);
                                    }
                                }
                            }
                        });
                    }
                }
                else
                {
                    var responseValue = ques.CorrectiveActions.Any(x => x.IsItemSelected) ? ques.FindSelectedAnswer() : null;

                    // Other types keep triggered children whose relay value ordinally equals the
                    // single selected answer, or null when nothing is selected.
                    questionList = questionList.Where(a => a.RelayResponseValue.Equals(responseValue, StringComparison.Ordinal)).Where(x => x.IsTriggeredChild == true).ToList();
                }

                // The whole batch is added only when the count stays within ParStockMaxQuestions;
                // otherwise no child is added.
                if (QuestionCountWithTriggerChild(questionList.Count, ques) <= AppConfig.ParStockMaxQuestions)
                {
                    foreach (var childQues in questionList)
                    {
                        if (AppState.Checklist.ChecklistQuestions.Contains(childQues) == false)
                        {
                            AppState.Checklist.ChecklistQuestions.Add(childQues);
                            // Recursion pulls in each new child's own triggered children, so a
                            // chain such as 4 → 12 → 15 is added in one call.
                            AddAllTriggeredQuestionsToCurrentLevel(childQues);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
