using System.ComponentModel;
using System.Reflection;

namespace Bratero.CustomerAuditApplication.Enum.Extensions
{
    /// <summary>
    /// Reads the text of an enum member's Description attribute.
    /// </summary>
    public static class DescriptionAssociation
    {
        /// <summary>
        /// The member's Description text, or its name when it has none.
        /// </summary>
        public static string GetDescription(this System.Enum value)
        {
            var name = value.ToString();
            var field = value.GetType().GetField(name);
            var attribute = field?.GetCustomAttribute<DescriptionAttribute>();
            return attribute?.Description ?? name;
        }
    }
}
