/*
 * Models a department (list area) from the service plus local display state: name, icon path,
 * count and its visibility, training link and time status. Fields marked JsonIgnore are filled in
 * by app code. Setting DepartmentChecklistSummary also notifies Count, IsCountVisible and
 * TimeStatus, so bound views re-read those values even though this setter does not change them.
 */
using System;
using System.Collections.Generic;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Model;
using Newtonsoft.Json;
using Prism.Mvvm;

namespace RalmeMex.Models
{
    public class Department : BindableBase
    {
        [JsonProperty("ListAreaName")]
        public string ListAreaName { get; set; }

        [JsonIgnore]
        public string ListAreaText { get; set; }

        [JsonProperty("IconUri")]
        public string IconUri { get; set; }

        [JsonProperty("AreaIconName")]
        public string AreaIconName { get; set; }

        [JsonProperty("IconUpdatedDateTime")]        
        public DateTime IconUpdatedDateTime { get; set; }

        //Property not in service response
        [JsonIgnore]
        public string Name { get; set; }

        [JsonIgnore]
        public int Id { get; set; }

        //Property not in service response
        [JsonIgnore]
        public string CustomIconLocalPath { get; set; }

        /// <summary>
        /// Has no attribute, so it serializes under its own name.
        /// </summary>
        public int ListAreaTextId { get; set; }

        private bool _isCountVisible;
        [JsonIgnore]
        public bool IsCountVisible
        {
            get { return _isCountVisible; }
            // SetProperty raises a change only when the value differs; Count and TimeStatus behave
            // the same way.
            set { SetProperty(ref _isCountVisible, value, nameof(IsCountVisible)); }
        }

        //Property not in service response
        [JsonIgnore]
        public string TrainingURL { get; set; }

        //Property not in service response
        [JsonIgnore]
        public Double CountRadius { get; set; }

        /// <summary>
        /// Not ignored, so the checklists are read and written as JSON together with the
        /// department.
        /// </summary>
        public List<Checklist> DepartmentChecklists { get; set; }

        private int _count;
        [JsonIgnore]
        public int Count
        {
            get{return _count;}
            set { SetProperty(ref _count, value, nameof(Count)); }
        }

        private ChecklistSummaryModel _departmentChecklistSummary;
        public ChecklistSummaryModel DepartmentChecklistSummary
        {
            get
            {
                return _departmentChecklistSummary;
            }
            set
            {
                // Stored without an equality check, so every assignment raises all four
                // notifications.
                _departmentChecklistSummary = value;
                RaisePropertyChanged(nameof(DepartmentChecklistSummary));
                RaisePropertyChanged(nameof(Count));
                RaisePropertyChanged(nameof(IsCountVisible));
                RaisePropertyChanged(nameof(TimeStatus));
            }
        }

        private TimeStatus _timeStatus;
        public TimeStatus TimeStatus
        {
            get{return _timeStatus;}
            set { SetProperty(ref _timeStatus, value, nameof(TimeStatus)); }
        }
    }
}
