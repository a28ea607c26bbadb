/*
 * Gathers three lists: wrapped checklists, batch checklists and their batch metadata. The
 * constructor creates none of them, so each stays null until assigned.
 */
using System.Collections.Generic;
using Prism.Mvvm;

namespace RalmeMex.Models
{
    public class ChecklistRootObject : BindableBase
    {
        public ChecklistRootObject()
        {
        }

        public List<ChecklistList> ChecklistList { get; set; }
        public List<BatchChecklist> BatchChecklists { get; set; }
        public List<BatchChecklistsMetaDataModel> CheckListsBatchMetaDataList { get; set; }
    }
}
