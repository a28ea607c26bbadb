/*
 * Extends CorrectiveAction with an item-level id, a dynamic flag and a corrective action string.
 */
namespace RalmeMex.Models
{
    public class DynamicChecklistCorrectiveAction : CorrectiveAction
    {
        public int FoodItemCorrectiveActionId { get; set; }

        public bool IsDynamicCorrectiveAction { get; set; }

        public string CorrectiveAction { get; set; }
    }
}
