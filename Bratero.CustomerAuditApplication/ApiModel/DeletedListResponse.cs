using System.Collections.Generic;

namespace Bratero.CustomerAuditApplication.ApiModel
{
    /// <summary>
    /// The checklist templates deleted on the server since the last fetch, and the ids of their
    /// deleted parts, so the device can remove them from its database.
    /// </summary>
    public class DeletedListResponse
    {
        /// <summary>
        /// Instance identifiers of the deleted master checklists.
        /// </summary>
        public List<string> InstanceIdentifier { get; set; }

        public DeletedResponseList DeletedResponseList { get; set; }
    }
}
