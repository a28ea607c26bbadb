/*
 * Groups the area-name and checklist-name lists of a downloaded report.
 */
using System.Collections.Generic;

namespace RalmeMex.Models.DownloadReport
{
    public class ChecklistAreaMetadata
    {
        public List<ChecklistAreaName> ChecklistAreaNames { get; set; }
        public List<ChecklistName> ChecklistNames { get; set; }
        /// <summary>
        /// Both lists start empty, so new objects yield zero entries rather than null.
        /// </summary>
        public ChecklistAreaMetadata()
        {
            ChecklistAreaNames = new List<ChecklistAreaName>();
            ChecklistNames = new List<ChecklistName>();
        }
    }
}
