/*
 * Describes up to six levels of a hierarchy, each as an id and name pair of strings, tagged with a
 * HierarchyType; ParentHierarchies extends it with a service location and its address.
 */
using System.Diagnostics.CodeAnalysis;

namespace Bratero.CustomerAuditApplication.SharedModels.Checklist
{
    [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1313:ParameterNamesMustBeginWithLowerCaseLetter", Justification="Web.Api does serialize with camelCase")]
    public class Hierarchies
    {
        public string HierarchyType { get; set; }

        /// <summary>
        /// Levels run from 01 to 06; any level left unset simply stays null.
        /// </summary>
        public string Level01Id { get; set; }

        public string Level01Name { get; set; }

        public string Level02Id { get; set; }

        public string Level02Name { get; set; }

        public string Level03Id { get; set; }

        public string Level03Name { get; set; }

        public string Level04Id { get; set; }

        public string Level04Name { get; set; }

        public string Level05Id { get; set; }

        public string Level05Name { get; set; }

        public string Level06Id { get; set; }

        public string Level06Name { get; set; }
    }
}
