/*
 * Defines payloads for workflow instances and triggers. These are a location-scoped list of
 * instance records, requests that associate checklist workflows, batch trigger lists and food-item
 * temperature ranges. Instances and triggers can carry batch details such as name, quantity, food
 * item and a label print flag. ParentInstanceIdentifier links to a parent by string, while
 * InstanceIdentifier is a Guid.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace RalmeMex.Models
{
    public class WorkflowInstances
    {
        public List<AdhocInstances> AdhocInstances { get; set; }
        public string LocationIdentifier { get; set; }
        public string DeviceId { get; set; }
    }

    public class AdhocInstances
    {
        public int ListId { get; set; }
        public string LocationIdentifier { get; set; }

        public int AreaTextId { get; set; }
        public Guid InstanceIdentifier { get; set; }
        public DateTime EffectiveDateTime { get; set; }

        /// <summary>
        /// A time of day kept beside the full EffectiveDateTime.
        /// </summary>
        public TimeSpan EffectiveTime { get; set; }

        public DateTime ExpirationDateTime { get; set; }
        /// <summary>
        /// Nullable, so a missing duration stays null rather than 0.
        /// </summary>
        public double? EffectiveDuration { get; set; }

        public int? WorkflowId { get; set; }

        // Add Batch Information
        public string BatchName { get; set; }

        public int? Quantity { get; set; }

        public int? FoodItemId { get; set; }

        public int? SortOrder { get; set; }

        public bool? IsLastInBatch { get; set; }
        /// <summary>
        /// This link is a string, unlike the Guid InstanceIdentifier, so matching the two needs a
        /// conversion or a string comparison.
        /// </summary>
        public string ParentInstanceIdentifier { get; set; }

        public TimeSpan LastStartTime { get; set; }
        public bool EnableLabelPrintFlag { get; set; }
    }

    public class TriggerAssociateWorkflow
    {
        public string LocationIdentifier { get; set; }
        public DateTime DeviceTime { get; set; }
        /// <summary>
        /// Each entry pairs a workflow id with a parent instance identifier.
        /// </summary>
        public List<AssociateChecklistWorkflow> AssociateChecklistWorkflowIds { get; set; }
        public string DeviceId { get; set; }
    }

    public class AssociateChecklistWorkflow
    {
        public int WorkflowId { get; set; }
        public string ParentInstanceIdentifier { get; set; }
    }

    public class BatchChecklistRoot
    {
        public List<Checklist> BatchChecklists { get; set; }
    }

    public class BatchWorkflow
    {
        public string LocationIdentifier { get; set; }
        public DateTime DeviceTime { get; set; }
        public List<BatchChecklistTrigger> BatchChecklistTriggers { get; set; }
        /// <summary>
        /// Unlike TriggerAssociateWorkflow, this list carries bare workflow ids with no parent
        /// identifier.
        /// </summary>
        public List<int> AssociateChecklistWorkflowIds { get; set; }
    }

    public class BatchChecklistTrigger
    {
        public int? WorkFlowId { get; set; }
        public int FoodItemId { get; set; }
        public string BatchName { get; set; }
        public int? Quantity { get; set; }
        /// <summary>
        /// Newtonsoft leaves this out of serialized JSON, so it exists only on the object in
        /// memory.
        /// </summary>
        [JsonIgnore]
        public string foodItemType { get; set; }
        public bool EnableLabelPrintFlag { get; set; }
    }

    public class WorkflowFoodItem
    {
        public int? FoodItemKey { get; set; }
        public string FoodItemType { get; set; }
        public int FoodItemTypeCodeValueId { get; set; }
        /// <summary>
        /// The compliance and preferred ranges are separate nullable pairs, so either bound may be
        /// absent.
        /// </summary>
        public decimal? ComplianceTemperatureLow { get; set; }
        public decimal? ComplianceTemperatureHigh { get; set; }
        public decimal? PreferredTemperatureLow { get; set; }
        public decimal? PreferredTemperatureHigh { get; set; }
        public int? WorkFlowId { get; set; }
        public int? FoodItemId { get; set; }
    }
}
