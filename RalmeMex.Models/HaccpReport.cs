/*
 * Models a HACCP compliance report read from JSON. It has three periods, each holding exception
 * types and out-of-compliance percentages; each exception type lists departments, and each
 * department lists the checklists behind its exceptions. HaccpDepartment and HaccpReportChecklist
 * extend Department and Checklist with report fields under their own JSON keys.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RalmeMex.Models
{
    public class HaccpReport
    {
        [JsonProperty("YesterdayReport")]
        public HaccpTimeReport HaccpYesterdayReport { get; set; }

        [JsonProperty("SevenDayReport")]
        public HaccpTimeReport HaccpSevenDayReport { get; set; }

        [JsonProperty("ThirtyDayReport")]
        public HaccpTimeReport HaccpThirtyDayReport { get; set; }
    }

    public class HaccpTimeReport 
    {
        [JsonProperty("ExceptionTypes")]
        public List<HaccpExceptionType> ExceptionTypes { get; set; }

        [JsonProperty("OutOfCompliancePercentages")]
        public List<HaccpCompliancePercentage> OutOfCompliancePercentages { get; set; }
    }

    public class HaccpCompliancePercentage
    {
        [JsonProperty("PercentageType")]
        public string PercentageType { get; set; }

        /// <summary>
        /// The counts arrive as doubles, and CompliancePCT is taken from the JSON as sent, not
        /// computed from them here.
        /// </summary>
        [JsonProperty("CompliantChecklistCount")]
        public double CompliantChecklistCount { get; set; }

        [JsonProperty("TotalCheckListCount")]
        public double TotalChecklistCount { get; set; }

        [JsonProperty("CompliancePCT")]
        public double CompliancePCT { get; set; }


        [JsonProperty("ServiceLocationId")]
        public string ServiceLocationId { get; set; }
    }

    public class HaccpExceptionType
    {
        [JsonProperty("Name")]
        public string Name { get; set; }

        /// <summary>
        /// The JSON key Departments fills this list, whatever the property name suggests.
        /// </summary>
        [JsonProperty("Departments")]
        public List<HaccpDepartment> OutOfComplianceChecklists { get; set; }
    }

    public class HaccpDepartment : Department
    {
        /// <summary>
        /// The department's JSON Name is read into HaccpName.
        /// </summary>
        [JsonProperty("Name")]
        public string HaccpName { get; set; }

        [JsonProperty("DepartmentPercentage")]
        public double DepartmentPercentage { get; set; }

        [JsonProperty("OutOfComplianceDetails")]
        public List<HaccpReportChecklist> OutOfComplianceDetails { get; set; }
    }

    public class HaccpReportChecklist : Checklist
    {
        [JsonProperty("DepartmentName")]
        public string DepartmentName { get; set; }

        [JsonProperty("ChecklistText")]
        public string ChecklistText { get; set; }

        [JsonProperty("ExceptionName")]
        public string ExceptionName { get; set; }

        [JsonProperty("PositiveResponses")]
        public double PositiveResponses { get; set; }

        /// <summary>
        /// ExceptionPCT, like CompliancePCT, is read as given; nothing here derives it from
        /// ExceptionCount or PositiveResponses.
        /// </summary>
        [JsonProperty("ExceptionCount")]
        public double ExceptionCount { get; set; }

        [JsonProperty("ExceptionPCT")]
        public double ExceptionPCT { get; set; }
    }
}
