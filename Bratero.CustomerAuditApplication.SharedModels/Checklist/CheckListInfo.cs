using System;
using System.Collections.Generic;

namespace Bratero.CustomerAuditApplication.SharedModels.Checklist
{
    /// <summary>
    /// Summary of one checklist. Each ...TextId field sits beside the resolved text it refers to,
    /// and the two are not kept in sync here.
    /// </summary>
    public sealed class CheckListInfo
    {
        /// <summary>
        /// The Unique Identifier of the checklist
        /// </summary>
        public int ListKey{ get; set; }

        public int ListNameTextId { get; set; }

        /// <summary>
        /// The display name of the checklist
        /// </summary>
        public string ListName { get; set; }

        /// <summary>
        /// A string, unlike the int ListNameTextId, so code mapping between them must convert.
        /// </summary>
        public string ListDescriptionTextId { get; set; }

        /// <summary>
        /// The checklist description
        /// </summary>
        public string ListDescription { get; set; }

        /// <summary>
        /// The checklist internal name
        /// </summary>
        public string ListInternalName  { get; set; }

        /// <summary>
        /// the checklist type Id
        /// </summary>
        public int ListTypeId { get; set; }

        /// <summary>
        /// The checklist type getting from the resource value
        /// </summary>
        public string ListType { get; set; }

        public string Area { get; set; }

        public int ListRoleId { get; set; }

        public string ListRole { get; set; }

        public string CorporateAccountIdentifier { get; set; }

        public string CorporateAccountName { get; set; }

        public string ListScheduleType { get; set; }

        /// <summary>
        /// Locations, Areas and Schedules may be null when not loaded; nothing here initializes
        /// them.
        /// </summary>
        public List<Locations> Locations { set; get; }

        public List<Areas> Areas { get; set; }

        public List<Schedules> Schedules { get; set; }

        public int ListQuestions { get; set; }

        /// <summary>
        /// Null when no modification date was supplied.
        /// </summary>
        public DateTime? ModifiedDate { get; set; }

        public bool ActiveFlag { get; set; }
    }
}
