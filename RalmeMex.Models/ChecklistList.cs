/*
 * Wraps one Checklist in a bindable container; the empty constructor leaves it null.
 */
using Prism.Mvvm;

namespace RalmeMex.Models
{
    public class ChecklistList : BindableBase
    {
        public Checklist Checklist { get; set; }

        public ChecklistList()
        {
        }
    }
}
