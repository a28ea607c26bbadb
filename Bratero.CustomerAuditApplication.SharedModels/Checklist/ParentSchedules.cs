/*
 * Adds a ListKey to Schedules, so each schedule row records which checklist it belongs to.
 */
using System.Diagnostics.CodeAnalysis;
namespace Bratero.CustomerAuditApplication.SharedModels.Checklist
{
    [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1313:ParameterNamesMustBeginWithLowerCaseLetter", Justification="Web.Api does serialize with camelCase")]
    public sealed class ParentSchedules : Schedules
    {
        public int ListKey { get; set; }
    }
}
