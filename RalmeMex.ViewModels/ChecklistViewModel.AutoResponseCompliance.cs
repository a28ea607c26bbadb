/*
 * Derives automatic yes/no answers for auto-response checklist questions from the temperature
 * readings placed before them in SelectedChecklist.Questions, ordered by QuestionSort.
 * UpdateAutoResponseComplianceQuestions handles top-level compliance questions, and
 * UpdateChildAutoResponsePreferredQuestions handles child preferred questions that share an Id
 * with their readings. Both methods build a window of earlier available "Temperature" or
 * "AutoAdvanceTemperature" questions, optionally trimmed to the last ObservedQuestions entries.
 * They then write an answer through SetAnswerForYesNoQuestion,
 * SetAutoResponsePreferredYesNoQuestion or the dynamic-checklist helpers. Both methods stop early
 * once a relevant reading is still unanswered.
 */
using DryIoc;
using Bratero.CustomerAuditApplication;
using Bratero.CustomerAuditApplication.CommonServices;
using RalmeMex.Common;
using RalmeMex.Entities;
using RalmeMex.Interfaces;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Newtonsoft.Json;
using Prism.Navigation;
using Prism.Services;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Essentials;
using ChecklistQuestion = RalmeMex.Models.ChecklistQuestion;

namespace RalmeMex.ViewModels
{
    public partial class ChecklistViewModel : BaseViewModel, IChecklistViewModel, ICustomPopUp
    {
        /// <summary>
        /// Answers each available top-level AutoResponseComplianceYesNo question. A non-compliant
        /// earlier reading gives answer value 2, or the preferred-count path when MinimumPreferred
        /// is set. Otherwise, once every earlier reading is answered, it compares the count of
        /// compliant readings with MinimumPreferred.
        /// </summary>
        public void UpdateAutoResponseComplianceQuestions()
        {
            PerfLogger.StartLog("ChecklistViewModel.UpdateAutoResponseComplianceQuestions", "Start UpdateAutoResponseComplianceQuestions");
            // Only non-expired checklists that are not quality-control ones are processed;
            // otherwise nothing is answered and only the end log is written.
            if (SelectedChecklist != null && (!SelectedChecklist.IsQualityControlChecklist) && (!SelectedChecklist.IsExpired))
            {
                if (SelectedChecklist != null && SelectedChecklist.Questions != null)
                {
                    // Child questions and questions marked not available are excluded, so only
                    // top-level compliance questions are answered here.
                    var autoResponseComplianceQuestions = SelectedChecklist.Questions
                    .Where(c => c.QuestionType == "AutoResponseComplianceYesNo" && c.IsQuestionNotAvailable == false && c.IsChild == false).ToList(); ;

                    if (autoResponseComplianceQuestions.IsNullOrCountZero())
                    {
                        return;
                    }
                    // Ascending QuestionSort lets the return below end the whole loop, because an
                    // unanswered reading before one question is also before every later one.
                    autoResponseComplianceQuestions = autoResponseComplianceQuestions.OrderBy(c => c.QuestionSort).ToList();

                    foreach (ChecklistQuestion question in autoResponseComplianceQuestions)
                    {
                        // The readings keep the list order of SelectedChecklist.Questions, not
                        // QuestionSort order, and the Skip below relies on that order.
                        List<ChecklistQuestion> STQuestions = SelectedChecklist.Questions.Where(q => ((q.QuestionType == "AutoAdvanceTemperature" || q.QuestionType == "Temperature")
                                                                                                 && (q.QuestionSort < question.QuestionSort) && (q.IsQuestionNotAvailable == false) && (q.IsChild == false))).ToList();
                        if (STQuestions == null || STQuestions.Count == 0)
                        {
                            // Only this question is skipped; a later compliance question may
                            // still have readings before it.
                            continue;
                        }

                        if (SelectedChecklist.IsQualityControlChecklist == false && question.ObservedQuestions.HasValue)
                        {
                            // Keeps only the last ObservedQuestions readings. For example, 5
                            // readings with ObservedQuestions 3 gives Skip(2), which keeps the
                            // last 3. A value larger than the count gives a negative Skip, which
                            // keeps all of them.
                            STQuestions = STQuestions.Skip(STQuestions.Count - question.ObservedQuestions.Value).ToList();
                        }

                        if (SelectedChecklist.IsQualityControlChecklist && TemperatureQuestionsRunSize != null)
                        {
                            if (TemperatureQuestionsRunSize.All(q => q.IsAnswered) && 
                                SelectedChecklist.Questions.Any(q => ((q.QuestionType == "AutoAdvanceTemperature" 
                                                                    || q.QuestionType == "Temperature") 
                                                                    && q.QuestionSort < question.QuestionSort && q.IsCompliant != null && q.IsCompliant.Value == false)))
                            {
                                SetAnswerYesNoForDynamicChecklist(question, 2, TemperatureQuestionsRunSize.Count, true);
                                continue;
                            }
                        }
                        else
                        {
                            if (SelectedChecklist.IsQualityControlChecklist == false)
                            {

                                // This test scans every earlier available top-level reading, not
                                // just the trimmed window, so a failure outside the window still
                                // lands here.
                                if (SelectedChecklist.Questions.Where(x => x.IsQuestionNotAvailable == false && x.IsChild == false).Any(q => ((q.QuestionType == "AutoAdvanceTemperature" || q.QuestionType == "Temperature")
                                                                && q.QuestionSort < question.QuestionSort) && q.IsCompliant != null && q.IsCompliant.Value == false)) 
                                {
                                    if (question.MinimumPreferred != null)
                                    {
                                        // Reached when the failing reading lies outside the
                                        // window, for example the first of 5 readings with
                                        // ObservedQuestions 3. In that case the answer depends on
                                        // the count of compliant readings in the window.
                                        if (!STQuestions.Any(x => x.IsAnswered == true && x.IsCompliant == false))
                                        {
                                            SetAutoResponsePreferredYesNoQuestion(question, STQuestions, STQuestions.Count(q => q.IsCompliant != null && q.IsCompliant.Value == true), question.MinimumPreferred.Value);
                                            continue;
                                        }
                                    }

                                    // Otherwise the question gets answer value 2 and the loop
                                    // moves on without the completeness check below.
                                    SetAnswerForYesNoQuestion(question, 2, true, true);
                                    continue;
                                }
                            }
                        }

                        // One unanswered earlier reading ends the whole method. Later compliance
                        // questions would see the same reading, since the list is sorted.
                        if (SelectedChecklist.Questions.Where(x => x.IsQuestionNotAvailable == false && x.IsChild == false).Any(q => ((q.QuestionType == "AutoAdvanceTemperature" || q.QuestionType == "Temperature") && (q.QuestionSort < question.QuestionSort) && q.IsAnswered == false)))
                        {
                            return;
                        }

                        // Only readings that are compliant and whose Compliance is Yes are
                        // counted. Other compliance levels do not add to the count.
                        int compliantQuestionsCount = STQuestions.Count(q => q.IsCompliant != null && q.IsCompliant.Value == true && q.Compliance == ComplianceEnum.Yes);

                        // MinimumPreferred is nullable, so a null minimum makes this comparison
                        // false and falls to the else branch. For example, 3 compliant readings
                        // against a minimum of 2 give answer value 1.
                        if (compliantQuestionsCount >= question.MinimumPreferred)
                        {
                            SetAnswerForYesNoQuestion(question, 1, true, true);
                        }
                        else
                        {
                            // When the count is short and the question has no QuestionResponses, a
                            // non-quality-control checklist still gets answer value 1. With
                            // responses present, this path sets nothing here.
                            if (question.QuestionResponses == null || !question.QuestionResponses.Any())
                            {
                                if (SelectedChecklist.IsQualityControlChecklist == false)
                                {
                                    SetAnswerForYesNoQuestion(question, 1, true, true);
                                    continue;
                                }
                            }

                            if (SelectedChecklist.IsQualityControlChecklist)
                            {
                                if (SelectedChecklist.Questions.Any(x => x.IsTriggerQuestion))
                                {
                                    if (SelectedChecklist.Questions.Any(x => x.IsChild && (x.QuestionType == "AutoAdvanceTemperature" || x.QuestionType == "Temperature")))
                                    {
                                        SetAnswerForYesNoQuestion(question, 1, true, true);
                                        continue;
                                    }
                                }
                            }

                            if (question.QuestionResponses == null || !question.QuestionResponses.Any())
                            {
                                if (SelectedChecklist.IsQualityControlChecklist)
                                {
                                    if (!SelectedChecklist.Questions.Any(x => x.IsTriggerQuestion))
                                    {
                                        SetAnswerForYesNoQuestion(question, 1, true, true);
                                    }
                                }
                            }

                        }
                    }
                }
            }
            // Reached when the loop finishes or the guard at the top fails. The returns inside the
            // method leave without reaching it.
            PerfLogger.EndLog("ChecklistViewModel.UpdateAutoResponseComplianceQuestions", "End UpdateAutoResponseComplianceQuestions", false);
        }

        /// <summary>
        /// Answers available child AutoResponsePreferredYesNo questions from the child temperature
        /// readings that carry the same Id. The checks run in order: any failing reading, then any
        /// compliant Yes reading, then the remaining cases once every reading is answered.
        /// </summary>
        public void UpdateChildAutoResponsePreferredQuestions()
        {
            if ((SelectedChecklist != null && !SelectedChecklist.IsQualityControlChecklist) && (SelectedChecklist != null && SelectedChecklist.Questions != null && !SelectedChecklist.IsExpired))
            {
                // Only child questions are taken, which complements the top-level selection in the
                // compliance method above.
                var childAutoResponsePreferredQuestions = SelectedChecklist.Questions.Where(c => (c.QuestionType == "AutoResponsePreferredYesNo") && c.IsQuestionNotAvailable == false && c.IsChild == true).ToList(); ;

                if (childAutoResponsePreferredQuestions.IsNullOrCountZero())
                {
                    return;
                }

                foreach (ChecklistQuestion question in childAutoResponsePreferredQuestions)
                {
                    // Children are grouped by sharing the question's Id. The preferred question
                    // itself is in this group but is dropped from the readings by the type filter
                    // below.
                    List<ChecklistQuestion> STChildQuestions = SelectedChecklist.Questions.Where(x => x.Id == question.Id && x.IsChild).ToList();
                    if (STChildQuestions != null && STChildQuestions.Count > 0)
                    {
                        List<ChecklistQuestion> STQuestions = STChildQuestions.Where(q => ((q.QuestionType == "AutoAdvanceTemperature" || q.QuestionType == "Temperature")
                                                                                            && (q.QuestionSort < question.QuestionSort) && (q.IsQuestionNotAvailable == false) && (q.IsChild == true))).ToList();
                        if (STQuestions == null || STQuestions.Count == 0)
                        {
                            // Only this question is skipped; later child questions in the list
                            // are still answered in this call.
                            continue;
                        }

                        if (question.ObservedQuestions.HasValue && !SelectedChecklist.IsQualityControlChecklist)
                        {
                            // Same trimming as in the compliance method. An ObservedQuestions of 0
                            // gives Skip(Count), which leaves the window empty.
                            STQuestions = STQuestions.Skip(STQuestions.Count - question.ObservedQuestions.Value).ToList();
                        }
                        if (STQuestions != null && STQuestions.Count > 0)
                        {
                            // Nothing is derived until at least one reading in the window is
                            // answered. A question that already has an answer is re-evaluated even
                            // when none is.
                            if (!STQuestions.Any(x => x.IsAnswered) && !question.IsAnswered)
                            {
                                continue;
                            }

                        }

                        // One failing reading in the window is enough for answer value 2, whatever
                        // the other readings hold.
                        if (STQuestions.Any(q => ((q.IsCompliant != null) && !q.IsCompliant.Value)))
                        {
                            if (SelectedChecklist.IsQualityControlChecklist)
                            {
                                SetAnswerYesNoForDynamicChecklist(question, 2, STQuestions.Count, true);
                            }
                            else
                            {
                                SetAnswerForYesNoQuestion(question, 2, true, true);
                            }
                        }
                        else
                        {
                            if (SelectedChecklist.IsQualityControlChecklist)
                            {

                                if (STQuestions.All(q => q.IsCompliant != null && q.IsCompliant.Value && q.IsAnswered))
                                {
                                    if (STQuestions.Any(q => q.Compliance == ComplianceEnum.Warning))
                                    {
                                        CheckQualityForDynamicChecklist(question, STQuestions.Count, STQuestions.Count(q => q.IsCompliant != null && q.IsCompliant.Value && q.Compliance == ComplianceEnum.Yes));
                                        continue;
                                    }
                                }
                            }
                            // When no reading fails, a single compliant Yes reading moves the
                            // answer to the preferred-count path. For example, 2 of 4 readings
                            // being compliant Yes passes 2 along with MinimumPreferred.
                            if (STQuestions.Any(q => q.IsCompliant != null && q.IsCompliant.Value && q.Compliance == ComplianceEnum.Yes))
                            {
                                if (SelectedChecklist.IsQualityControlChecklist)
                                {
                                    SetAnswerYesNoForDynamicChecklist(question, 1, STQuestions.Count, true);
                                }
                                else
                                {
                                    SetAutoResponsePreferredYesNoQuestion(question, STQuestions,
                                        STQuestions.Count(q => q.IsCompliant != null && q.IsCompliant.Value == true && q.Compliance == ComplianceEnum.Yes), question.MinimumPreferred);
                                }
                            }
                            else
                            {
                                // Here every reading is either of unknown compliance or compliant
                                // at a level other than Yes. An unanswered one ends the method for
                                // all remaining child questions, unlike the continue used for a
                                // missing window.
                                if ((STQuestions.Any(q => !q.IsAnswered)))
                                {
                                    return;
                                }

                                if (question.QuestionResponses == null || !question.QuestionResponses.Any())
                                {
                                    if (SelectedChecklist.IsQualityControlChecklist)
                                    {
                                        if (STChildQuestions.Any(x => x.IsChild && x.QuestionType == "AutoAdvanceTemperature" || x.QuestionType == "Temperature"))
                                        {
                                            SetAnswerYesNoForDynamicChecklist(question, 1, STQuestions.Count, true);
                                            continue;
                                        }
                                    }

                                    if (question.MinimumPreferred != null)
                                    {
                                        // The preferred path is taken unless every reading is
                                        // answered as Critical, No or Warning. Information
                                        // readings count as compliant here, unlike in the Yes-only
                                        // count above.
                                        if (!STQuestions.All(q => q.IsAnswered && (q.Compliance == ComplianceEnum.Critical || q.Compliance == ComplianceEnum.No || q.Compliance == ComplianceEnum.Warning)))
                                        {
                                            SetAutoResponsePreferredYesNoQuestion(question, STQuestions,
                                        STQuestions.Count(q => q.IsCompliant != null && q.IsCompliant.Value == true && (q.Compliance == ComplianceEnum.Yes || q.Compliance == ComplianceEnum.Information)), question.MinimumPreferred.Value);
                                            continue;
                                        }

                                    }
                                    if (!SelectedChecklist.IsQualityControlChecklist)
                                    {
                                        // Reached when MinimumPreferred is null, or when every
                                        // reading is answered as Critical, No or Warning. In
                                        // either case the question gets answer value 2.
                                        SetAnswerForYesNoQuestion(question, 2, true, true);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The end log is written whenever the guard fails or the loop completes. Returns
            // inside the loop leave the method before it.
            PerfLogger.EndLog("ChecklistViewModel.UpdateChildAutoResponsePreferredQuestions", "End UpdateChildAutoResponsePreferredQuestions", false);
        }
    }
}
