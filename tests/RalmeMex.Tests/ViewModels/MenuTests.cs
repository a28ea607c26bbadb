/*
 * Two tests drive the manager's MorePage and the About page through their real buttons and view
 * models. The first opens each menu entry in turn, checking it is bound and shown and that its
 * command lands on the expected page type. It then follows the contact message entry into the web
 * page and checks which tiles the configuration and role groups hide. The second taps backup and
 * compares the table names of the live database with those of the file ApiStandIn keeps. Settings
 * role values are static, so they are reset in finally.
 */
using System.IO;
using System.Linq;
using RalmeMex.Common;
using RalmeMex.DataServices.Repositories;
using RalmeMex.Interfaces.Services;
using RalmeMex.Tests.Support;
using RalmeMex.ViewModels;
using RalmeMex.Views;
using SQLite;
using Xamarin.Forms;
using Xunit;
using Settings = RalmeMex.Common.Core.Settings;

namespace RalmeMex.Tests.ViewModels
{
    /// <summary>
    /// The manager's menu (MorePage): each entry opens its page, the tiles follow the user's role
    /// groups, and About's backup sends the app's database to the web API.
    /// </summary>
    [Collection("App")]
    public class MenuTests
    {
        /// <summary>
        /// The fixture is shared across the "App" collection, so the role settings changed here
        /// must be restored afterwards.
        /// </summary>
        private readonly AppFixture _app;

        public MenuTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void EachMenuEntryOpensItsPageAndTilesFollowTheRoleGroups()
        {
            // This turns on the send-us-message entry and points it at the local API, which the
            // contact step below relies on.
            _app.SaveStoreConfiguration("f", c =>
            {
                c.EnableSendUsMessageCheckbox = true;
                c.SendUsMessageUrl = "http://127.0.0.1:5080/checklistapi/api/SendUsMessageUrl";
            });
            // Using the configured role names puts the user in both role groups, so the corrective
            // action and food service tiles should show.
            Settings.RoleGroup = AppConfig.ServiceConfig.CorrectiveActionRole;
            Settings.FoodServiceIntelRole = AppConfig.ServiceConfig.FoodServiceIntelRole;
            try
            {
                var entries = new (string Button, System.Type Page)[]
                {
                    ("MorePageSettingsButton", typeof(SettingsPage)),
                    ("MorePageAboutButton", typeof(AboutPage)),
                    ("MorePageContactButton", typeof(ContactBrateroPage)),
                    ("MorePageCorrectiveActionButton", typeof(EnterpriseCorrectiveActionPage)),
                    ("MorePageFoodServiceIntelButton", typeof(FoodServiceIntelligencePage)),
                };
                // MorePage is reopened for every entry, because the previous entry's command has
                // navigated away from it.
                foreach (var entry in entries)
                {
                    var button = AppFixture.Find<Button>(OpenMorePage(), entry.Button);
                    // Commands are bound asynchronously after the page opens, so a null command is
                    // awaited before use.
                    Assert.True(AppFixture.WaitFor(() => button.Command != null), $"{entry.Button} not bound");
                    Assert.True(Shown(button), entry.Button);
                    // CommandParameter is passed as a binding would pass it, since each button's
                    // command may depend on it.
                    button.Command.Execute(button.CommandParameter);
                    Assert.True(AppFixture.WaitFor(() => _app.CurrentPage.GetType() == entry.Page), $"{entry.Button} stopped on {_app.CurrentPage}");
                }

                // Leaving a web page destroys it, and its view model destroys its page in turn.
                _app.Resolve<INavigationServiceExtension>().GoBackAsync().Wait();
                // Going back from the last entry's page, a web page, must land directly on
                // MorePage.
                Assert.IsType<MorePage>(_app.CurrentPage);

                // The contact page's message entry opens the configured address in the web page.
                AppFixture.Find<Button>(_app.CurrentPage, "MorePageContactButton").Command.Execute("ContactUs");
                // The contact button is executed with the "ContactUs" parameter rather than its
                // own CommandParameter.
                Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is ContactBrateroPage));
                var contact = Assert.IsType<ContactBrateroViewModel>(_app.CurrentPage.BindingContext);
                // Selecting the first contact item is expected to open the configured message
                // address in a WebViewPage.
                contact.SelectedContactBrateroViewItem = contact.ContactList[0];
                Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is WebViewPage), $"stopped on {_app.CurrentPage}");

                var more = OpenMorePage();
                // With this configuration these two tiles are expected to be hidden; WaitFor
                // allows for visibility set after load.
                Assert.True(AppFixture.WaitFor(() => !Shown(AppFixture.Find<Button>(more, "MorePageLobsterInkButton"))));
                Assert.True(AppFixture.WaitFor(() => !Shown(AppFixture.Find<Button>(more, "MorePagePrepAndPrintButton"))));

                // Clearing both role groups is expected to hide the corrective action tile on a
                // freshly opened MorePage.
                Settings.RoleGroup = string.Empty;
                Settings.FoodServiceIntelRole = string.Empty;
                var corrective = AppFixture.Find<Button>(OpenMorePage(), "MorePageCorrectiveActionButton");
                Assert.True(AppFixture.WaitFor(() => !Shown(corrective)));
            }
            finally
            {
                // The static role settings are cleared even when an assertion fails, so later
                // tests start without role groups.
                Settings.RoleGroup = string.Empty;
                Settings.FoodServiceIntelRole = string.Empty;
            }
        }

        [Fact]
        public void AboutBackupSendsTheDatabaseAndTheStandInKeepsIt()
        {
            using (var api = new ApiStandIn())
            {
                _app.SaveStoreConfiguration("f");
                _app.Resolve<INavigationServiceExtension>().NavigateAsync("/NavigationPage/AboutPage").Wait();
                var about = Assert.IsType<AboutViewModel>(_app.CurrentPage.BindingContext);
                _app.CurrentPage.SendAppearing();
                Assert.True(AppFixture.WaitFor(() => about.DeviceId != null), "about not loaded");

                // Three quick taps on the version start the backup.
                var backup = AppFixture.Find<Button>(_app.CurrentPage, "AboutPageBackupButton");
                // The three taps run back to back with no wait, which counts as three quick taps.
                for (var tap = 0; tap < 3; tap++)
                {
                    backup.Command.Execute(null);
                }

                // The upload can be slow, so this wait is given 20000 milliseconds instead of the
                // default.
                Assert.True(AppFixture.WaitFor(() => api.Data["Backups"]?.AsArray().Count == 1, 20000), "no backup kept");
                var file = Path.Combine(api.Folder, "backups", (string)api.Data["Backups"][0]["FileName"]);
                // The kept file's name must begin with the device id and the store id, each
                // followed by an underscore.
                Assert.StartsWith(Settings.DeviceId + "_" + AppFixture.StoreId + "_", Path.GetFileName(file));
                // Table names are read from the app's live connection to compare with the backup.
                var tables = MGMDatabase.DbConnection.QueryScalars<string>("select name from sqlite_master where type = 'table'");
                using (var kept = new SQLiteConnection(file, SQLiteOpenFlags.ReadOnly))
                {
                    // Both lists are sorted, so only the set of tables is compared, not the order
                    // sqlite_master returns.
                    Assert.Equal(tables.OrderBy(t => t), kept.QueryScalars<string>("select name from sqlite_master where type = 'table'").OrderBy(t => t));
                }
            }
        }

        private Page OpenMorePage()
        {
            // Blocks until navigation completes and fails if the current page is not MorePage.
            _app.Resolve<INavigationServiceExtension>().NavigateAsync("/NavigationPage/MorePage").Wait();
            return Assert.IsType<MorePage>(_app.CurrentPage);
        }

        private static bool Shown(VisualElement element)
        {
            // An element counts as shown only if it and every VisualElement ancestor are visible.
            // For example, a visible button inside a hidden layout gives false. The recursion
            // stops at a parent that is not a VisualElement.
            return element.IsVisible && (!(element.Parent is VisualElement parent) || Shown(parent));
        }
    }
}
