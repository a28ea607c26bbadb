/*
 * Turns stored expiry alert templates into ExpiryAlert models that carry only the alert ordinal
 * and the lead time.
 */
using System.Collections.Generic;
using RalmeMex.Entities;
using RalmeMex.Models;
using Bratero.CustomerAuditApplication;

namespace RalmeMex.DataServices.Mappers
{
    public static class ExpiryAlertTemplateMapper
    {
        /// <summary>
        /// There is no null check, so a null template throws when its fields are read.
        /// </summary>
        public static ExpiryAlert MapExpiryAlertTemplate(ExpiryAlertTemplate template)
        {
            return new ExpiryAlert
            {
                ExpiryAlertOrdinal = template.ExpiryAlertOrdinal,
                ExpiryAlertLeadTime = template.ExpiryAlertLeadTime
            };
        }

        public static List<ExpiryAlert> MapExpiryAlertTemplates(List<ExpiryAlertTemplate> templates)
        {
            List<ExpiryAlert> expiryAlertModels = new List<ExpiryAlert>();
            // A null or empty input list yields an empty list, never null, so callers can loop
            // over the result directly.
            if (templates.IsNullOrCountZero())
            {
                return expiryAlertModels;
            }
            foreach (var template in templates)
            {
                var model = MapExpiryAlertTemplate(template);
                if (model != null)
                {
                    expiryAlertModels.Add(model);
                }
            }
            return expiryAlertModels;
        }
    }
}
