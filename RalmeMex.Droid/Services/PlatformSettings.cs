/*
 * Supplies the Android settings for the QSR market build. Setup fills the application identity,
 * the service URL, the notification hub values and the push identifiers. SetupProd and
 * SetupNonProd set only the App Center identifier for their environment. The two title properties
 * look up translation keys on each read rather than storing text.
 */
using Bratero.CustomerAuditApplication.Enum;
using Bratero.CustomerAuditApplication.Interfaces;
using RalmeMex.Common;
using static RalmeMex.Common.AppConfig;
using RalmeMex.Common.Services;

namespace RalmeMex.Droid.Services
{
    public class PlatformSettings : BasePlatformSettings, IPlatformSettings
    {
        protected override void Setup()
        {
            MobileApplication = MobileApplicationEnum.MelviVik;
            MarketType = MarketTypeEnum.QSR;
            ServiceRequestUrl = ServiceConfig.ServiceRequestQsrUrl;
            // The "qsr" parameter matches the MarketType set above and the _QSR suffix of the
            // translation keys below.
            UrlParameter = "qsr";
            DefaultCorporateIdentifier = "D6B1422A-73E0-0E2E-A8EB-39C0B9549C1A";
            HelpFileName = "MelviVikTraining.pdf";
            NotificationHubName = ServiceConfig.NotificationHubNameMelviVik;
            ListenConnectionString = ServiceConfig.NotificationHubConnectionStringMelviVik;
            ApplicationId = "com.bratero.apps.melvivik";
            SenderId = "<FIREBASE_SENDER_ID>";
        } 

        protected override void SetupProd()
        {
            AppCenterId = "<APP_CENTER_ID_PROD>"; 
        }

        protected override void SetupNonProd()
        {
            AppCenterId = "<APP_CENTER_ID_NONPROD>";
        }

        public override string TrainingPageTitle => Translate.GetValue("TRAINING_TXT_TITLE_QSR");

        public override string HelpPageTitle => Translate.GetValue("ONLINETRAINING_PAGE_TITLE_QSR");
    }
}
