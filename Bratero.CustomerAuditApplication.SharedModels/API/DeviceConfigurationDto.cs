/*
 * Wraps the list of per-location device settings in one object; the list is not created here, so
 * it stays null until set.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Bratero.CustomerAuditApplication.SharedModels.API
{
    [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1313:ParameterNamesMustBeginWithLowerCaseLetter", Justification = "Web.Api does serialize with camelCase")]
    public sealed class DeviceConfigurationDto
    {
        public List<DeviceConfigurationItem> DeviceConfiguration { get; set;}
    }
}
