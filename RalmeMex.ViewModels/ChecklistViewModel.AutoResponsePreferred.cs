/*
 * Fills in answers for the selected checklist's "AutoResponsePreferredYesNo" questions, based on
 * the compliance of the available temperature questions (Temperature or AutoAdvanceTemperature)
 * that have a lower QuestionSort. UpdateAutoResponsePreferredQuestions handles checklists that are
 * not quality-control checklists and ignores child questions.
 * UpdateAutoResponsePreferredBestBurger handles quality-control checklists and includes child
 * questions. Both read SelectedChecklist, visit the auto-response questions in ascending
 * QuestionSort, and pass each decision to SetAnswerForYesNoQuestion,
 * SetAutoResponsePreferredYesNoQuestion, SetAnswerYesNoForDynamicChecklist or
 * CheckQualityForDynamicChecklist. Both end with PerfLogger.EndLog unless they return early.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalmeMex.Common;
using RalmeMex.Entities;
using RalmeMex.Interfaces;
using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using Xamarin.Forms;
using Bratero.CustomerAuditApplication;
using ChecklistQuestion = RalmeMex.Models.ChecklistQuestion;

namespace RalmeMex.ViewModels
{
    public partial class ChecklistViewModel : BaseViewModel, IChecklistViewModel
    {
        /// <summary>
        /// Derives each auto-response answer from the temperature questions ranked before it, in
        /// ascending QuestionSort, so earlier auto-response questions are handled before later ones
        /// in the same pass.
        /// </summary>
        public void UpdateAutoResponsePreferredQuestions()
        {
            // A null checklist or question list, a quality-control checklist or an expired
            // checklist skips all the work, but the EndLog call at the end still runs.
            if (this.SelectedChecklist != null &&
                !SelectedChecklist.IsQualityControlChecklist &&
                this.SelectedChecklist.Questions != null &&
                !this.SelectedChecklist.IsExpired)
            {
                // Unavailable and child questions are excluded, both here and in the temperature
                // lookup below.
                List<ChecklistQuestion> autoResponseQuestions = this.SelectedChecklist.Questions.Where(c => c.QuestionType == "AutoResponsePreferredYesNo" && c.IsQuestionNotAvailable == false && c.IsChild == false).ToList();
                if (autoResponseQuestions.IsNullOrCountZero())
                    return;

                // Where keeps the collection's order, so this sort sets the processing order; ties
                // in QuestionSort keep their original relative order.
                autoResponseQuestions = autoResponseQuestions.OrderBy(c => c.QuestionSort).ToList();
                foreach (var question in autoResponseQuestions)
                {
                    // Get temperature questions that come before Auto Response Preferred
                    List<ChecklistQuestion> lastYesNoQuestions = this.SelectedChecklist.Questions
                        .Where(q => (q.QuestionType == "AutoAdvanceTemperature" || q.QuestionType == "Temperature") && q.QuestionSort < question.QuestionSort && !q.IsQuestionNotAvailable && !q.IsChild).ToList();
                    // This continues rather than returns. A later question may still have
                    // temperature questions before it even when this one has none.
                    if (lastYesNoQuestions == null || lastYesNoQuestions.Count == 0)
                        continue;

                    //if question observe then skip
                    if (question.ObservedQuestions.HasValue && !this.SelectedChecklist.IsQualityControlChecklist)
                    {
                        // The filtered list keeps the order of SelectedChecklist.Questions, not
                        // QuestionSort order, so this keeps the last N entries in collection
                        // order. Example: with 3 prior temperature questions and ObservedQuestions
                        // 2, Skip(1) keeps the final two; with ObservedQuestions 5, Skip(-2) keeps
                        // all three.
                        lastYesNoQuestions = lastYesNoQuestions.Skip(lastYesNoQuestions.Count - question.ObservedQuestions.Value).ToList();
                    }

                    // Skip if neither the Auto Response Preferred question nor any previous question is answered.
                    if (lastYesNoQuestions != null && lastYesNoQuestions.Count > 0)
                        if (!lastYesNoQuestions.Any(x => x.IsAnswered) && !question.IsAnswered)
                            continue;

                    // A single prior question explicitly marked non-compliant decides the outcome:
                    // the response value 2 is set, whatever the other questions hold.
                    if (lastYesNoQuestions.Any(q => q.IsCompliant.HasValue && q.IsCompliant == false))
                    {
                        if (this.SelectedChecklist.IsQualityControlChecklist)
                        {
                            SetAnswerYesNoForDynamicChecklist(question, 2, lastYesNoQuestions.Count());
                        }
                        else
                        {
                            SetAnswerForYesNoQuestion(question, 2);
                        }
                    }
                    else
                    {
                        if (this.SelectedChecklist.IsQualityControlChecklist)
                        {
                            if (lastYesNoQuestions.All(q => q.IsCompliant.HasValue && q.IsCompliant.Value && q.IsAnswered))
                            {
                                if (lastYesNoQuestions.Any(q => q.Compliance == ComplianceEnum.ExceedsWithHandSanitizer))
                                {
                                    CheckQualityForDynamicChecklist(question, lastYesNoQuestions.Count(), lastYesNoQuestions.Count(q => q.IsCompliant.HasValue && q.IsCompliant.Value && q.Compliance == ComplianceEnum.Compliant));
                                    continue;
                                }
                            }
                        }

                        // Only the Compliant state counts here, not WithHandSanitizer. Example:
                        // [Compliant, WithHandSanitizer], both with IsCompliant true, passes 1 as
                        // the compliant count together with MinimumPreferred.
                        if (lastYesNoQuestions.Any(q => q.IsCompliant.HasValue && q.IsCompliant.Value && q.Compliance == ComplianceEnum.Compliant))
                        {
                            if (this.SelectedChecklist.IsQualityControlChecklist)
                            {
                                SetAnswerYesNoForDynamicChecklist(question, 1, lastYesNoQuestions.Count());
                            }
                            else
                            {
                                SetAutoResponsePreferredYesNoQuestion(question, lastYesNoQuestions, lastYesNoQuestions.Count(q => q.IsCompliant.HasValue && q.IsCompliant.Value && q.Compliance == ComplianceEnum.Compliant), question.MinimumPreferred);
                            }
                        }
                        else
                        {
                            // This is a return, not a continue: the remaining auto-response
                            // questions are left untouched and the EndLog call is not reached.
                            if (lastYesNoQuestions.Any(q => q.IsAnswered == false))
                                return;

                            // An auto-response question that already has responses keeps them;
                            // only unanswered ones get a derived answer.
                            if (question.QuestionResponses == null || !question.QuestionResponses.Any())
                            {
                                if (this.SelectedChecklist.IsQualityControlChecklist)
                                {
                                    if (this.SelectedChecklist.Questions.Any(x => (x.QuestionType == "AutoAdvanceTemperature" || x.QuestionType == "Temperature") && x.IsChild == false))
                                    {
                                        SetAnswerYesNoForDynamicChecklist(question, 1, lastYesNoQuestions.Count());
                                        continue;
                                    }
                                }

                                if (question.MinimumPreferred.HasValue)
                                {
                                    // Runs when at least one prior question is outside the
                                    // Neither, NoHandSanitizer and ExceedsWithHandSanitizer
                                    // states. Example: [WithHandSanitizer, NoHandSanitizer], both
                                    // with IsCompliant true and MinimumPreferred 2, gives a count
                                    // of 1 against a minimum of 2, since no Compliant entry can
                                    // reach this branch.
                                    if (!lastYesNoQuestions.All(x => x.IsAnswered && (x.Compliance == ComplianceEnum.Neither || x.Compliance == ComplianceEnum.NoHandSanitizer || x.Compliance == ComplianceEnum.ExceedsWithHandSanitizer)))
                                    {
                                        SetAutoResponsePreferredYesNoQuestion(question, lastYesNoQuestions,
                                          lastYesNoQuestions.Count(q => q.IsCompliant.HasValue && q.IsCompliant.Value && (q.Compliance == ComplianceEnum.Compliant || q.Compliance == ComplianceEnum.WithHandSanitizer)),
                                          question.MinimumPreferred.Value);
                                        continue;
                                    }
                                }
                                // Reached when MinimumPreferred is empty, or when every prior
                                // question is answered with Neither, NoHandSanitizer or
                                // ExceedsWithHandSanitizer; either way, response value 2 is set.
                                if (!this.SelectedChecklist.IsQualityControlChecklist)
                                {
                                    SetAnswerForYesNoQuestion(question, 2);
                                }
                            }
                        }
                    }
                }
            }

            // Reached after the loop finishes or when the guard fails; the early returns above
            // skip it.
            PerfLogger.EndLog($"{nameof(ChecklistViewModel)}.{nameof(UpdateAutoResponsePreferredQuestions)}", $"End {nameof(UpdateAutoResponsePreferredQuestions)}");
        }

        /// <summary>
        /// The quality-control counterpart of the method above. It keeps child questions and does
        /// not return early when an auto-response question has no temperature questions before it.
        /// </summary>
        public void UpdateAutoResponsePreferredBestBurger()
        {
            if (this.SelectedChecklist != null &&
                SelectedChecklist.IsQualityControlChecklist &&
                this.SelectedChecklist.Questions != null
                && !this.SelectedChecklist.IsExpired)
            {
                // Unlike the non-quality-control path, child questions are not filtered out here
                // or in the temperature lookup.
                List<ChecklistQuestion> autoResponseQuestions = this.SelectedChecklist.Questions.Where(c => c.QuestionType == "AutoResponsePreferredYesNo" && c.IsQuestionNotAvailable == false).ToList();
                if (autoResponseQuestions.IsNullOrCountZero())
                    return;
                autoResponseQuestions = autoResponseQuestions.OrderBy(c => c.QuestionSort).ToList();
                foreach (var question in autoResponseQuestions)
                {
                    // Get temperature questions that come before Auto Response Preferred
                    List<ChecklistQuestion> lastYesNoQuestions = this.SelectedChecklist.Questions
                        .Where(q => (q.QuestionType == "AutoAdvanceTemperature" || q.QuestionType == "Temperature") && q.QuestionSort < question.QuestionSort && !q.IsQuestionNotAvailable).ToList();

                    //if question observe then skip
                    if (question.ObservedQuestions.HasValue && !this.SelectedChecklist.IsQualityControlChecklist)
                    {
                        lastYesNoQuestions = lastYesNoQuestions.Skip(lastYesNoQuestions.Count - question.ObservedQuestions.Value).ToList();
                    }

                    // Skip if neither the Auto Response Preferred question nor any previous question is answered.
                    if (lastYesNoQuestions != null && lastYesNoQuestions.Count > 0)
                        if (!lastYesNoQuestions.Any(x => x.IsAnswered) && !question.IsAnswered)
                            continue;

                    // Any prior question explicitly marked non-compliant sets response value 2,
                    // with the size of the prior list passed along.
                    if (lastYesNoQuestions.Any(q => q.IsCompliant.HasValue && q.IsCompliant.Value == false))
                    {
                        if (this.SelectedChecklist.IsQualityControlChecklist)
                        {
                            SetAnswerYesNoForDynamicChecklist(question, 2, lastYesNoQuestions.Count());
                        }
                        else
                        {
                            SetAnswerForYesNoQuestion(question, 2);
                        }
                    }
                    else
                    {
                        if (this.SelectedChecklist.IsQualityControlChecklist)
                        {
                            // All returns true for an empty list, so an auto-response question
                            // with no prior temperature questions gets past this check and then
                            // fails the Any test below.
                            if (lastYesNoQuestions.All(q => q.IsCompliant.HasValue && q.IsCompliant.Value && q.IsAnswered))
                            {
                                if (lastYesNoQuestions.Any(q => q.Compliance == ComplianceEnum.ExceedsWithHandSanitizer ||
                                q.Compliance == ComplianceEnum.NoHandSanitizer || q.Compliance == ComplianceEnum.Neither))
                                {
                                    // Example: three answered questions, all with IsCompliant
                                    // true, in states [Compliant, WithHandSanitizer, Neither] lead
                                    // to CheckQualityForDynamicChecklist(question, 3, 2), because
                                    // both Compliant and WithHandSanitizer count toward the second
                                    // number.
                                    CheckQualityForDynamicChecklist(question, lastYesNoQuestions.Count(),
                                        lastYesNoQuestions.Count(q => q.IsCompliant.HasValue && q.IsCompliant.Value
                                        && (q.Compliance == ComplianceEnum.Compliant || q.Compliance == ComplianceEnum.WithHandSanitizer)));
                                    continue;
                                }
                            }
                        }

                        // Reached when no prior question is non-compliant and the quality check
                        // above did not apply; a single Compliant entry with IsCompliant true is
                        // enough to set response value 1.
                        if (lastYesNoQuestions.Any(q => q.IsCompliant.HasValue && q.IsCompliant.Value && q.Compliance == ComplianceEnum.Compliant))
                        {
                            if (this.SelectedChecklist.IsQualityControlChecklist)
                            {
                                SetAnswerYesNoForDynamicChecklist(question, 1, lastYesNoQuestions.Count());
                            }
                            else
                            {
                                SetAutoResponsePreferredYesNoQuestion(question, lastYesNoQuestions,
                                    lastYesNoQuestions.Count(q => q.IsCompliant.HasValue && q.IsCompliant.Value && q.Compliance == ComplianceEnum.Compliant), 
                                    question.MinimumPreferred);
                            }
                        }
                        else
                        {
                            // As in the first method, this return ends processing for every later
                            // auto-response question and skips the EndLog call.
                            if (lastYesNoQuestions.Any(q => q.IsAnswered == false))
                                return;

                            if (question.QuestionResponses == null || !question.QuestionResponses.Any())
                            {
                                if (this.SelectedChecklist.IsQualityControlChecklist)
                                {
                                    // This checks the whole checklist, not only the questions
                                    // ranked earlier. Example: an auto-response question with no
                                    // temperature questions before it and no responses, in a
                                    // checklist that has temperature questions after it, gets
                                    // SetAnswerYesNoForDynamicChecklist(question, 1, 0).
                                    if (this.SelectedChecklist.Questions.Any(x => x.QuestionType == "AutoAdvanceTemperature" || x.QuestionType == "Temperature"))
                                    {
                                        SetAnswerYesNoForDynamicChecklist(question, 1, lastYesNoQuestions.Count());
                                        continue;
                                    }
                                }

                                if (question.MinimumPreferred.HasValue)
                                {
                                    // Reached only when the checklist has no temperature questions
                                    // at all; for an empty prior list All returns true, so this
                                    // call is skipped.
                                    if (!lastYesNoQuestions.All(x => x.IsAnswered && (x.Compliance == ComplianceEnum.Neither || x.Compliance == ComplianceEnum.NoHandSanitizer || x.Compliance == ComplianceEnum.ExceedsWithHandSanitizer)))
                                    {
                                        SetAutoResponsePreferredYesNoQuestion(question, lastYesNoQuestions,
                                            lastYesNoQuestions.Count(q => q.IsCompliant.HasValue && q.IsCompliant.Value && (q.Compliance == ComplianceEnum.Compliant || q.Compliance == ComplianceEnum.WithHandSanitizer)), 
                                            question.MinimumPreferred.Value);
                                        continue;
                                    }
                                }
                                if (!this.SelectedChecklist.IsQualityControlChecklist)
                                {
                                    SetAnswerForYesNoQuestion(question, 2);
                                }
                            }
                        }
                    }
                }
            }

            // Runs after the loop finishes or when the guard fails, and records the same log name
            // and message as the first method.
            PerfLogger.EndLog($"{nameof(ChecklistViewModel)}.{nameof(UpdateAutoResponsePreferredQuestions)}", $"End {nameof(UpdateAutoResponsePreferredQuestions)}");
        }
    }
}
