/*
 * Carries a checklist's localized name, description, area and list type through the API, pairing
 * each nullable text id with its resolved string value.
 */
using System.Diagnostics.CodeAnalysis;

namespace Bratero.CustomerAuditApplication.SharedModels.API
{
    [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1313:ParameterNamesMustBeginWithLowerCaseLetter", Justification="Web.Api does serialize with camelCase")]
    public sealed class ChecklistLocalizedText
    {
        public string AssociatedMasterChecklistIdentifier { get; set; }

        public int? AssociatedMasterListInstanceId { get; set; }

        public int? AssociatedMasterListId { get; set; }

        /// <summary>
        /// Each nullable TextId sits beside the ValueText that follows it; the class does nothing
        /// to keep the two in step.
        /// </summary>
        public int? DescriptionTextId { get; set; }

        public string DescriptionValueText { get; set; }

        public int? AreaTextId { get; set; }

        public string AreaValueText { get; set; }

        public int? NameTextId { get; set; }

        public string NameValueText { get; set; }

        public int? ListTypeId { get; set; }

        public string ListTypeValueText  { get; set; }
    }
}
