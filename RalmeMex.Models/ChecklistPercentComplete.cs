/*
 * Holds completion figures for two reporting windows, read from the JSON keys "7Days" and
 * "30Days", whose PercentComplete, GoalDelta and Goal arrive as strings. LastModified and
 * ReportBackgroundColor are JsonIgnore, so they are set locally and are never taken from the
 * payload.
 */
using System;
using Newtonsoft.Json;
using Prism.Mvvm;

namespace RalmeMex.Models
{
    /// <summary>
    /// ChecklistDayPercent
    /// </summary>
    public class ChecklistDayPercent : BindableBase
    {
        #region [ Properties ]
        /// <summary>
        /// Days7
        /// </summary>
        [JsonProperty("7Days")]
        public ChecklistPercentComplete Days7 { get; set; }

        /// <summary>
        /// Days30
        /// </summary>
        [JsonProperty("30Days")]
        public ChecklistPercentComplete Days30 { get; set; }

        /// <summary>
        /// LastModified
        /// </summary>
        [JsonIgnore]
        public DateTime? LastModified { get; set; }
        #endregion
    }

    /// <summary>
    /// ChecklistPercentComplete
    /// </summary>
    public class ChecklistPercentComplete : BindableBase
    {
        #region [ Properties ]
        /// <summary>
        /// PercentComplete
        /// </summary>
        [JsonProperty("PercentComplete")]
        public string PercentComplete { get; set; }

        /// <summary>
        /// GoalDelta
        /// </summary>
        [JsonProperty("GoalDelta")]
        public string GoalDelta { get; set; }

        /// <summary>
        /// Goal
        /// </summary>
        [JsonProperty("Goal")]
        public string Goal { get; set; }

        /// <summary>
        /// ReportBackgroundColor is the only property here that notifies bindings, and SetProperty
        /// raises PropertyChanged only when the new string differs from the stored one.
        /// </summary>
        private string _reportBackgroundColor;
        [JsonIgnore]
        public string ReportBackgroundColor
        {
            get => _reportBackgroundColor;
            set => SetProperty(ref _reportBackgroundColor, value);
        }
        #endregion
    }
}
