/*
 * Prepares a checklist for display and answering: questions are ordered by QuestionSort, child
 * questions reached through trigger response keys are placed right after their parent, and missing
 * response options are filled from _checklistsHomeProperties. Both setters follow this flow and
 * end by storing the checklist in SelectedChecklist, which the comment counter and the batch-child
 * label-flag helper then read. IsActivityInProgress stays true while a setter runs. Child lookup
 * reads the TriggerChildQuestions table through MGMDatabase.DbConnection, with one query per
 * distinct response key of each trigger question.
 */
using RalmeMex.Common;
using RalmeMex.DataServices.Repositories;
using RalmeMex.Entities;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Bratero.CustomerAuditApplication;
using Prism.Navigation;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Checklist = RalmeMex.Models.Checklist;
using ChecklistQuestion = RalmeMex.Models.ChecklistQuestion;
using TriggerChildQuestions = RalmeMex.Entities.TriggerChildQuestions;

namespace RalmeMex.ViewModels
{
   public partial class ChecklistViewModel : BaseViewModel, IChecklistViewModel
    {
        /// <summary>
        /// Works on the passed checklist in place: its Questions collection is replaced, not
        /// edited, so anything bound to the old collection will not see the reordering. A null
        /// checklist returns at once and leaves IsActivityInProgress untouched.
        /// </summary>
        public void SetSelectedChecklist(Checklist checklist)
        {
            if (checklist == null) return;
            IsActivityInProgress = true;
            if (checklist.Questions != null)
            {
                // The sort is applied before the trigger check, so a checklist without trigger
                // questions still ends up ordered by QuestionSort.
                ObservableCollection<ChecklistQuestion> questions = new ObservableCollection
                    <ChecklistQuestion>(checklist.Questions.OrderBy(x => x.QuestionSort));
                checklist.Questions = questions;
                // Trigger reordering runs only when at least one question is a trigger. Otherwise
                // the sorted list is kept as is, children included.
                if (checklist.Questions.Where(x => x.IsTriggerQuestion).ToList().Count > 0)
                {
                    List<ChecklistQuestion> tempQuestions = new List<ChecklistQuestion>();
                    List<ChecklistQuestion> CheckTriggerQorTri;
                    List<ChecklistQuestion> CheckTriggerQorNoTri;
                    List<ChecklistQuestion> CheckChildTrigq;
                    List<ChecklistQuestion> ChildQuestionarreReturn;
                    List<TriggerChildQuestions> tcQuestions;
                    // The questions are split three ways: triggers, plain questions (neither child
                    // nor trigger), and children. A question flagged both IsChild and
                    // IsTriggerQuestion lands in both the trigger and child lists.
                    CheckTriggerQorTri = new List<ChecklistQuestion>(checklist.Questions.Where(x => x.IsTriggerQuestion).ToList());
                    CheckTriggerQorNoTri = new List<ChecklistQuestion>(checklist.Questions.Where(x => !x.IsChild && !x.IsTriggerQuestion).ToList());
                    CheckChildTrigq = new List<ChecklistQuestion>(checklist.Questions.Where(x => x.IsChild).ToList());
                    ChildQuestionarreReturn = new List<ChecklistQuestion>();
                    tcQuestions = new List<TriggerChildQuestions>();
                    foreach (ChecklistQuestion item in CheckTriggerQorTri)
                    {
                        if (item?.QuestionResponses != null)
                        {
                            List<int> QResIDT = item.QuestionResponses.Select(x => x.ResponseKey).ToList();
                            // A trigger question without response keys is skipped, and child
                            // lookup goes on for the trigger questions after it.
                            if (QResIDT == null || QResIDT.Count == 0) { continue; }
                            // The command text does not change, so one string serves every
                            // response key.
                            StringBuilder command = new StringBuilder();
                            command.Clear();
                            command.Append("select * from TriggerChildQuestions where ResponseKey=?");
                            // Every response key of the trigger question is queried, so children
                            // tied to any of its response keys are collected.
                            tcQuestions = QResIDT.Distinct().SelectMany(key => MGMDatabase.DbConnection.Query<TriggerChildQuestions>(command.ToString(), key)).ToList();
                            // tcQuestions is reassigned for each trigger question, so only the
                            // rows of the current trigger are walked here.
                            if (tcQuestions != null && tcQuestions.Count > 0)
                            {
                                foreach (var itemT in tcQuestions)
                                {
                                    if (itemT != null)
                                    {
                                        foreach (var itemCh in CheckChildTrigq)
                                        {
                                            // A child matches when its TriggerQuestionID equals
                                            // the row's TriggerQuestionKey. If several rows carry
                                            // the same key, the same child is added once per row
                                            // and can appear more than once in the final list.
                                            if (itemCh != null && itemT.TriggerQuestionKey == itemCh.TriggerQuestionID)
                                            {
                                                ChildQuestionarreReturn.Add(itemCh);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // The new list holds plain and trigger questions only. Sorting them together
                    // restores their QuestionSort order before children are inserted.
                    tempQuestions.AddRange(CheckTriggerQorNoTri);
                    tempQuestions.AddRange(CheckTriggerQorTri);
                    tempQuestions = tempQuestions.OrderBy(x => x.QuestionSort).ToList();
                    // Children are inserted into this copy, so the loop below walks the unchanged
                    // tempQuestions while positions in the copy shift.
                    List<ChecklistQuestion> tempQuestions10 = new List<ChecklistQuestion>(tempQuestions);
                    List<ChecklistQuestion> subListChild = new List<ChecklistQuestion>();
                    foreach (var item in tempQuestions)
                    {
                        if (item != null && ChildQuestionarreReturn != null && ChildQuestionarreReturn.Count > 0)
                        {
                            // Children attach to a question whose Id equals their own Id. For
                            // example, with plain P (sort 1) and trigger T (Id 5, sort 2), and
                            // matched children C1 (Id 5, sort 4) and C2 (Id 5, sort 3), the result
                            // is P, T, C2, C1, and C1 is marked last child.
                            subListChild = ChildQuestionarreReturn.Where(y => y.Id == item.Id).ToList();
                            subListChild = subListChild.OrderBy(z => z.QuestionSort).ToList();
                            // Only the last child in sort order is flagged as last child; listItem
                            // is null when there are none.
                            var listItem = subListChild.LastOrDefault();
                            if (listItem != null) { listItem.IsLastChild = true; }
                            // IndexOf finds the parent's current position, which already counts
                            // children inserted earlier, so each group lands directly after its
                            // own parent.
                            int index = tempQuestions10.IndexOf(item);
                            tempQuestions10.InsertRange(index + 1, subListChild);
                        }
                    }
                    // Child questions not picked up through a trigger's response keys are
                    // dropped from the list, since only non-child and trigger questions were
                    // copied in.
                    checklist.Questions = new ObservableCollection<ChecklistQuestion>(tempQuestions10);
                }
            }
            if (checklist.Questions != null)
            {
                // This gate checks only for a null ResponseOptions on a question outside the three
                // listed types. If every such question has a non-null list, even an empty one, no
                // options are filled. Once the gate passes, the loop fills every question with
                // null or empty options, whatever its type.
                if (checklist.Questions.Where(t => t.QuestionType != "QR Code"
                       && t.QuestionType != "TextEntry"
                       && t.QuestionType != "AutoAdvanceTemperature"
                      && t.ResponseOptions == null).Count() > 0)
                {
                    foreach (ChecklistQuestion ques in checklist.Questions)
                    {
                        if (ques != null)
                        {
                            if (ques.ResponseOptions == null || ques.ResponseOptions.Count == 0)
                            {
                                if (!ques.IsChild)
                                {
                                    // The options are assigned to the first non-child question
                                    // with this Id, which is ques itself unless an earlier
                                    // non-child question shares the Id. PopulateResponses is keyed
                                    // by the question's own Id.
                                    checklist.Questions.Where(x => x.Id == ques.Id && !x.IsChild).FirstOrDefault().ResponseOptions = _checklistsHomeProperties.PopulateResponses(ques.Id, true);
                                }
                                else
                                {
                                    // Each child lacking choices receives them by its
                                    // TriggerQuestionID.
                                    ques.ResponseOptions = _checklistsHomeProperties.PopulateChildResponses(ques.TriggerQuestionID, true);
                                }
                            }
                        }
                    }
                }
            }
            // SelectedChecklist is set only after the questions are final, so readers of it see
            // the reordered and filled list.
            SelectedChecklist = checklist;
            if (SelectedChecklist.IsQualityControlChecklist)
            {
                // For quality-control checklists, the temperature run is the temperature and
                // auto-advance temperature questions, taken in final list order, child questions
                // included.
                TemperatureQuestionsRunSize = checklist.Questions.Where(q => q.QuestionType == "AutoAdvanceTemperature"
                                             || q.QuestionType == "Temperature").ToList();
            }
            IsActivityInProgress = false;
        }

        /// <summary>
        /// Follows the same steps as SetSelectedChecklist, with two differences: the
        /// response-option gate also skips "Temperature" questions, and trigger question counts are
        /// recomputed once SelectedChecklist is set. The body has no await, so it runs to the end
        /// on the caller's thread before the returned task completes.
        /// </summary>
        public async Task SetSelectedChecklistAsync(Checklist checklist)
        {
            if (checklist == null) return;
            IsActivityInProgress = true;
            if (checklist.Questions != null)
            {
                ObservableCollection<ChecklistQuestion> questions = new ObservableCollection
                    <ChecklistQuestion>(checklist.Questions.OrderBy(x => x.QuestionSort));
                checklist.Questions = questions;
                if (checklist.Questions.Where(x => x.IsTriggerQuestion).ToList().Count > 0)
                {
                    List<ChecklistQuestion> tempQuestions = new List<ChecklistQuestion>();
                    List<ChecklistQuestion> CheckTriggerQorTri;
                    List<ChecklistQuestion> CheckTriggerQorNoTri;
                    List<ChecklistQuestion> CheckChildTrigq;
                    List<ChecklistQuestion> ChildQuestionarreReturn;
                    List<TriggerChildQuestions> tcQuestions;
                    CheckTriggerQorTri = new List<ChecklistQuestion>(checklist.Questions.Where(x => x.IsTriggerQuestion).ToList());
                    CheckTriggerQorNoTri = new List<ChecklistQuestion>(checklist.Questions.Where(x => !x.IsChild && !x.IsTriggerQuestion).ToList());
                    CheckChildTrigq = new List<ChecklistQuestion>(checklist.Questions.Where(x => x.IsChild).ToList());
                    ChildQuestionarreReturn = new List<ChecklistQuestion>();
                    tcQuestions = new List<TriggerChildQuestions>();
                    foreach (ChecklistQuestion item in CheckTriggerQorTri)
                    {
                        if (item?.QuestionResponses != null)
                        {
                            List<int> QResIDT = item.QuestionResponses.Select(x => x.ResponseKey).ToList();
                            if (QResIDT == null || QResIDT.Count == 0) { continue; }
                            StringBuilder command = new StringBuilder();
                            command.Clear();
                            command.Append("select * from TriggerChildQuestions where ResponseKey=?");
                            tcQuestions = QResIDT.Distinct().SelectMany(key => MGMDatabase.DbConnection.Query<TriggerChildQuestions>(command.ToString(), key)).ToList();
                            if (tcQuestions != null && tcQuestions.Count > 0)
                            {
                                foreach (var itemT in tcQuestions)
                                {
                                    if (itemT != null)
                                    {
                                        foreach (var itemCh in CheckChildTrigq)
                                        {
                                            if (itemCh != null && itemT.TriggerQuestionKey == itemCh.TriggerQuestionID)
                                            {
                                                ChildQuestionarreReturn.Add(itemCh);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    tempQuestions.AddRange(CheckTriggerQorNoTri);
                    tempQuestions.AddRange(CheckTriggerQorTri);
                    tempQuestions = tempQuestions.OrderBy(x => x.QuestionSort).ToList();
                    List<ChecklistQuestion> tempQuestions10 = new List<ChecklistQuestion>(tempQuestions);
                    List<ChecklistQuestion> subListChild = new List<ChecklistQuestion>();
                    foreach (var item in tempQuestions)
                    {
                        if (item != null && ChildQuestionarreReturn != null && ChildQuestionarreReturn.Count > 0)
                        {
                            subListChild = ChildQuestionarreReturn.Where(y => y.Id == item.Id).ToList();
                            subListChild = subListChild.OrderBy(z => z.QuestionSort).ToList();
                            var listItem = subListChild.LastOrDefault();
                            if (listItem != null) { listItem.IsLastChild = true; }
                            int index = tempQuestions10.IndexOf(item);
                            tempQuestions10.InsertRange(index + 1, subListChild);
                        }
                    }
                    checklist.Questions = new ObservableCollection<ChecklistQuestion>(tempQuestions10);
                }
            }
            if (checklist.Questions != null)
            {
                if (checklist.Questions.Where(t => t.QuestionType != "QR Code"
                       && t.QuestionType != "TextEntry"
                       && t.QuestionType != "AutoAdvanceTemperature" && t.QuestionType != "Temperature"
                      && t.ResponseOptions == null).Count() > 0)
                {
                    foreach (ChecklistQuestion ques in checklist.Questions)
                    {
                        if (ques != null)
                        {
                            if (ques.ResponseOptions == null || ques.ResponseOptions.Count == 0)
                            {
                                if (!ques.IsChild)
                                {
                                    checklist.Questions.Where(x => x.Id == ques.Id && !x.IsChild).FirstOrDefault().ResponseOptions = _checklistsHomeProperties.PopulateResponses(ques.Id, true);
                                }
                                else
                                {
                                    ques.ResponseOptions = _checklistsHomeProperties.PopulateChildResponses(ques.TriggerQuestionID, true);
                                }
                            }
                        }
                    }
                }
            }
            SelectedChecklist = checklist;
            // Runs after SelectedChecklist is assigned and before the temperature list is built,
            // so the recount sees the new question list.
            ReComputeQuestionsCount_Trigger();

            if (SelectedChecklist.IsQualityControlChecklist)
            {
                TemperatureQuestionsRunSize = checklist.Questions.Where(q => q.QuestionType == "AutoAdvanceTemperature"
                                             || q.QuestionType == "Temperature").ToList();
            }

            IsActivityInProgress = false;
        }

        /// <summary>
        /// Rebuilds the count from scratch on each call instead of adjusting it. One is added for a
        /// checklist-level comment, plus one for each question with a non-null UserComments. For
        /// example, a checklist comment and two commented questions give 3. With no
        /// SelectedChecklist the count is 0.
        /// </summary>
        public void UpdateChecklistCommentsCount()
        {
            ChecklistTotalCommentsCount = 0;

            if (SelectedChecklist?.UserComments != null)
            {
                ChecklistTotalCommentsCount += 1;
            }
            // With no question list, only the checklist-level comment can be counted.
            if (SelectedChecklist?.Questions == null)
            {
                return;
            }
            else
            {
                if (SelectedChecklist.Questions.Any(x => x.UserComments != null))
                {
                    // A question counts once however much its UserComments holds; only null and
                    // non-null are told apart.
                    ChecklistTotalCommentsCount += SelectedChecklist.Questions.Where(x => x.UserComments != null).Select(x => x).Count();
                }
            }
        }

        /// <summary>
        /// The method is async void, so callers cannot await the navigation or observe its
        /// exceptions. A null question returns before any navigation or metrics event.
        /// </summary>
        public async void NavigateToTemperature(ChecklistQuestion tempQuestion)
        {
            PerfLogger.StartLog("ChecklistViewModel.NavigateToTemperature", $"Start NavigateToTemperature");
            if (tempQuestion == null) return;
            var parameters = new NavigationParameters();
            // TemperaturePage receives the question and this view model under these keys, so it
            // can work on the question and reach back to this view model.
            parameters.Add("tempQuestion", tempQuestion);
            parameters.Add("checklistViewModel", this);
            // The metrics event is sent before navigating, tagged with the question's type.
            _navigationPerformanceMetricsService.SendEvent("Take Temperature", tempQuestion.QuestionType);
            await NavigationService.NavigateAsync("TemperaturePage", parameters, false);

            PerfLogger.EndLog("ChecklistViewModel.NavigateToTemperature", $"End NavigateToTemperature");
        }

        /// <summary>
        /// For batch-child workflow checklists, a temperature or auto-advance temperature question
        /// takes the checklist's EnableLabelPrintFlag. Other question types and other checklists
        /// are left unchanged.
        /// </summary>
        private void InheritPnPForBatchChild(ChecklistQuestion question)
        {
            try
            {
                if (SelectedChecklist.IsBatchChildWorkFlowChecklist)
                {
                    if (question.QuestionType == "AutoAdvanceTemperature" || question.QuestionType == "Temperature")
                    {
                        question.EnableLabelPrintFlag = SelectedChecklist.EnableLabelPrintFlag;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as from a null SelectedChecklist or question, is logged
                // under this view model's type name and not rethrown, so the question keeps its
                // earlier flag.
                ex.Log(GetType().FullName);
            }
        }
    }
}
