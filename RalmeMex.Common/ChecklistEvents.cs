using System;
using Xamarin.Essentials;

namespace RalmeMex.Common
{
    /// <summary>
    /// App-wide events between the services and the pages: login progress texts, checklist
    /// refreshes, department icon updates, connectivity changes and the terms-of-use navigation.
    /// </summary>
    public static class ChecklistEvents
    {
        public static event EventHandler<string> OnLoginEvents;

        public static event EventHandler ChecklistsRefresh;

        public static event EventHandler OnAssociateWorkFlowChecklistSubmitted;

        public static event EventHandler AccpetTremsandCondtion;

        public static event EventHandler UpdateDepartmentIcons;

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;

        /// <summary>
        /// True while checklists are being downloaded.
        /// </summary>
        public static bool IsChecklistDownloading { get; set; }

        public static void SendLoginEvents(object sender, string message)
        {
            OnLoginEvents?.Invoke(sender, message);
        }

        public static void PerformChecklistsRefresh(object sender)
        {
            ChecklistsRefresh?.Invoke(sender, EventArgs.Empty);
        }

        public static void PerformAccpetTremsandCondtionNavigation(object sender)
        {
            AccpetTremsandCondtion?.Invoke(sender, EventArgs.Empty);
        }

        public static void SendUpdateDepartmentIcons(object sender, EventArgs e)
        {
            UpdateDepartmentIcons?.Invoke(sender, e ?? EventArgs.Empty);
        }

        public static void CheckConnectivity(object sender, ConnectivityChangedEventArgs e)
        {
            ConnectivityChanged?.Invoke(sender, e);
        }
    }
}
