/*
 * Picks a template for each checklist item: history items get the completed template, items whose
 * effective date is now or later get the upcoming template, and everything else, including a null
 * item, gets the active template.
 */
using Bratero.CustomerAuditApplication.Model;
using System;
using Xamarin.Forms;

namespace RalmeMex.Controls
{
    public class ChecklistDataTemplateSelector : DataTemplateSelector
    {
        public DataTemplate ActiveTabDataTemplate { get; set; }
        public DataTemplate CompletedTabDataTemplate { get; set; }
        public DataTemplate UpcomingTabDataTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            var itemType = (ChecklistHeaderModel)item;
            if (itemType == null)
            {
                return ActiveTabDataTemplate;
            }
            // History is checked before the date, so a history item dated in the future still
            // shows as completed.
            if (itemType.IsHistoryChecklist)
            {
                return CompletedTabDataTemplate;
            }
            else if (itemType.EffectiveDate >= DateTime.Now)
            {
                return UpcomingTabDataTemplate;
            }
            else
            {
                return ActiveTabDataTemplate;
            }
        }
    }
}
