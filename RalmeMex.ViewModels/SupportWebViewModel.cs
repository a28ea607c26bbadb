/*
 * Holds the address of a support web page for a view: the address arrives as a navigation
 * parameter, is stored while navigation starts, and is published through a bindable property once
 * navigation completes, when a tracking call is also reported.
 */
using AlviRel.Agent;
using RalmeMex.Common;
using RalmeMex.Interfaces.ViewModels;
using Prism.Navigation;
using System;

namespace RalmeMex.ViewModels
{
    public class SupportWebViewModel : BaseViewModel, ISupportWebViewModel
    {
        #region Private Variables
        private ICallTracker _alviRelCallTracker = null;
        private string _sourceSupportUrl;
        /// <summary>
        /// Starts empty, so the published address is empty if no parameter ever arrived.
        /// </summary>
        private string Sourcedata = string.Empty;
        #endregion

        #region Constructor

        public SupportWebViewModel(INavigationServiceExtension navigationService)
        {
            NavigationService = navigationService;
        }
        #endregion

        #region Property creation

        public string SourceSupportUrl
        {
            get => _sourceSupportUrl;
            set => SetProperty(ref _sourceSupportUrl, value);
        }
        #endregion

        #region Overrides
        public override void OnNavigatingTo(INavigationParameters parameters)
        {
            // When the key is absent, the previously stored value is kept.
            if (parameters.ContainsKey("SourceSupportUrl"))
            {
                // Convert.ToString turns a null parameter value into an empty string.
                Sourcedata = Convert.ToString(parameters["SourceSupportUrl"]);
            }

        }

        public override void OnNavigatedTo(INavigationParameters parameters)
        {
            // SetProperty raises a change notification only when the value differs.
            SourceSupportUrl = Sourcedata;
            // The call is ended immediately, so it records the visit rather than timing any work.
            _alviRelCallTracker = Instrumentation.BeginCall("Navigated To -", "Support Web View");
            _alviRelCallTracker.ReportCallEnded();
            base.OnNavigatedTo(parameters);
        }

        public override void OnNavigatedFrom(INavigationParameters parameters)
        {
            base.OnNavigatedFrom(parameters);
        }

        #endregion

    }
}
