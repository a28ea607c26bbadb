/*
 * Groups a set of checklists with a total count and a filtered count; nothing here keeps either
 * count equal to the number of items in AvailableChecklists.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Bratero.CustomerAuditApplication.SharedModels.Checklist
{
    public sealed class CheckListCollection
    {
        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1300:ElementMustBeginWithUpperCaseLetter", Justification = "WebApi works in CamelCase")]
        public IEnumerable<CheckListInfo> AvailableChecklists { get; set; }

        public int TotalAmountChecklists { get; set; }

        public int FilteredAmountChecklists  { get; set; }
    }
}
