using System.Collections.Generic;
using RalmeMex.Models;

namespace RalmeMex.DataServices.Mappers
{
    /// <summary>
    /// This cache stores  the Checklist ALerts
    /// </summary>
    public class ChecklistAlertsCache
    {
        /// <summary>
        /// Gets or sets the checklist alert list.
        /// </summary>
        /// <value>The checklist alert list.</value>
        public static List<ChecklistAlert> ChecklistAlertList { get; set; }
    }
}
