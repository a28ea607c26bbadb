/*
 * Groups text ids by category: checklist details, questions, responses, food items, departments,
 * products and others. No list is created here, so each one is null until it is assigned.
 */
using System.Collections.Generic;

namespace RalmeMex.Entities
{
   public class CheckListTextId
    {
        public List<TextIdProperty> ChecklistDetails { get; set; }

        public List<TextIdProperty> CorrectiveActions { get; set; }

        public List<TextIdProperty> FoodItems { get; set; }

        public List<TextIdProperty> QuestionNotAvailableList { get; set; }

        public List<TextIdProperty> Questions { get; set; }

        public List<TextIdProperty> Responses { get; set; }

        public List<TextIdProperty> Departments { get; set; }
        public List<TextIdProperty> Products { get; set; }
        public List<TextIdProperty> ChildQuestionTemplate { get; set; }
    }

    /// <summary>
    /// Wraps a single integer so that each list entry is an object with a TextId field.
    /// </summary>
    public class TextIdProperty
    {
        public int TextId { get; set; }
    }
}
