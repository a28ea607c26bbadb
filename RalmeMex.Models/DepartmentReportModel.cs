/*
 * Maps department report availability from JSON: a root list of departments, each extending
 * Department with an area name and a set of report-period flags.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RalmeMex.Models
{
    public class DepartmentReportItem
    {
        [JsonProperty("Departments")]
        public List<DepartmentReportDetail> Departments { get; set; }


    }
    public class DepartmentReportDetail : Department
    {
        [JsonProperty("AreaName")]
        public string AreaName { get; set; }

        [JsonProperty("ReportAvailability")]
        public DepartmentReportList ReportAvailability { get; set; }

    }
    public class DepartmentReportList
    {

        [JsonProperty("Yesterday")]
        public bool Yesterday { get; set; }

        /// <summary>
        /// The JSON names begin with digits, which C# identifiers cannot, so each flag is renamed
        /// through JsonProperty.
        /// </summary>
        [JsonProperty("7Day")]
        public bool SevenDay { get; set; }

        [JsonProperty("30Day")]
        public bool ThirtyDay { get; set; }

        [JsonProperty("60Day")]
        public bool SixtyDay { get; set; }

    }
}
