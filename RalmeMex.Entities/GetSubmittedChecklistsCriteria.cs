/*
 * Bundles location, device and template instance Guids as criteria for fetching submitted
 * checklists; the list starts null.
 */
using System;
using System.Collections.Generic;

namespace RalmeMex.Entities
{
    public class GetSubmittedChecklistsCriteria
    {
        public string LocationIdentifier { get; set; }
        public string DeviceId { get; set; }
        public List<Guid> TemplateInstanceIdentifiers { get; set; }
    }
}
