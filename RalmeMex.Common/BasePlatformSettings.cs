/*
 * Base for per-platform settings. Construction reads the environment from AppConfig, runs the
 * derived class's Setup, configures the instrumentation agent, and then runs either SetupProd or
 * SetupNonProd. The derived class fills the protected setters in those hooks. UserName, DeviceId
 * and SyncAzureLogs are read live from Settings and AppConfig on each access.
 */
using System;
using AlviRel.Agent;
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Common.Core;

namespace RalmeMex.Common
{
    public abstract class BasePlatformSettings : IPlatformSettings
    {
        /// <summary>
        /// The app key last used for the agent. Comparing against it lets Initialize detect a
        /// changed key.
        /// </summary>
        private string AlviRelEnvironmentKey = string.Empty;
        IAgentConfiguration alviRelConfig;
        bool _IsAlviRelConfigured = false;

        /// <summary>
        /// The abstract setup hooks run from here, before the derived constructor body, so they
        /// must not depend on anything that body assigns.
        /// </summary>
        protected BasePlatformSettings()
        {
            Initialize();
        }

        public void Initialize()
        {
            // Environment must be set first, because both the AlviRel setup and the PROD
            // branch below read it.
            this.Environment = AppConfig.ServiceConfig.Environment;
            // Setup runs before the PROD or non-PROD hook, so those hooks can build on what it
            // sets.
            Setup();
            SetAlviRelConfiguration();
            if (this.Environment == "PROD")
            {
                SetupProd();
            }
            else
            {
                SetupNonProd();
            }
        }

        /// <summary>
        /// In PROD the agent is started once, with a fixed collector and aggregate exception
        /// reporting. Outside PROD, a second Initialize with a different key switches the key in
        /// place. For example, key A starts the agent, and a later call with key B calls
        /// ChangeAppKey(B). The same key again does nothing.
        /// </summary>
        private void SetAlviRelConfiguration()
        {
            // A missing or unparseable EnableAlviRel value counts as disabled, and then no
            // agent is started.
            if (bool.TryParse(AppConfig.ServiceConfig.EnableAlviRel, out bool isConfigurationEnabled) && isConfigurationEnabled)
            {
                if (this.Environment == "PROD")
                {
                    // Both guards keep repeated Initialize calls from starting the agent twice.
                    if (!_IsAlviRelConfigured && alviRelConfig == null)
                    {
                        AlviRelEnvironmentKey = AppConfig.ServiceConfig.AlviRelEUMKey;
                        alviRelConfig = AgentConfiguration.Create(AlviRelEnvironmentKey);
                        alviRelConfig.CollectorURL = "https://col.eum-alvirel.com";
                        AlviRel.Agent.Instrumentation.enableAggregateExceptionReporting = true;
                        AlviRel.Agent.Instrumentation.InitWithConfiguration(alviRelConfig);
                        _IsAlviRelConfigured = true;
                    }
                }
                else
                {
                    if (alviRelConfig != null && AlviRelEnvironmentKey != AppConfig.ServiceConfig.AlviRelEUMKey)
                    {
                        AlviRelEnvironmentKey = AppConfig.ServiceConfig.AlviRelEUMKey;
                        AlviRel.Agent.Instrumentation.enableAggregateExceptionReporting = true;
                        AlviRel.Agent.Instrumentation.ChangeAppKey(AlviRelEnvironmentKey);
                        _IsAlviRelConfigured = true;
                    }
                    else if (alviRelConfig == null && !_IsAlviRelConfigured)
                    {
                        AlviRelEnvironmentKey = AppConfig.ServiceConfig.AlviRelEUMKey;
                        alviRelConfig = AgentConfiguration.Create(AlviRelEnvironmentKey);
                        AlviRel.Agent.Instrumentation.InitWithConfiguration(alviRelConfig);
                        _IsAlviRelConfigured = true;
                    }
                }
            }
        }

        protected abstract void Setup();

        protected abstract void SetupProd();

        protected abstract void SetupNonProd();

        public MarketTypeEnum MarketType { get; protected set; }

        public MobileApplicationEnum MobileApplication { get; protected set; }

        public virtual string Environment { get; protected set; }

        public virtual string AppCenterId { get; protected set; }

        public virtual string AppCenterAppSecret { get; protected set; }

        /// <summary>
        /// Parses AppCenterId as a Guid and returns its standard hyphenated lowercase form. An id
        /// that is not a valid GUID throws.
        /// </summary>
        public virtual string HockeyAppGuidId
        {
            get { return new Guid(this.AppCenterId).ToString(); }
        }

        public virtual string ServiceRequestUrl { get; protected set; }

        public virtual string UrlParameter { get; protected set; }

        public virtual string DefaultCorporateIdentifier { get; protected set; }

        public virtual string HelpFileName { get; protected set; }

        public virtual string HelpPageTitle { get; protected set; }

        public virtual string TrainingPageTitle { get; protected set; }

        public virtual string NotificationHubName { get; protected set; }

        public virtual string ListenConnectionString { get; protected set; }

        public virtual string ApplicationId { get; protected set; }

        public virtual string SenderId { get; protected set; }

        public virtual string UserName
        {
            get { return Settings.UserName; }
        }

        public virtual string DeviceId
        {
            get { return Settings.DeviceId; }
        }

        /// <summary>
        /// Read from AppConfig on each access, so it follows later configuration changes.
        /// </summary>
        public bool SyncAzureLogs
        {
            get
            {
                return AppConfig.ServiceConfig.SyncAzureLogs;
            }
        }
    }
}
