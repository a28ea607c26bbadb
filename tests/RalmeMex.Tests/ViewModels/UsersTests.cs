/*
 * Exercises the store's user-management screens and IUserManagementService through the shared
 * AppFixture, checking the results against ApiStandIn. While each test's using block is open,
 * ApiStandIn answers the app's calls and keeps what they send in its Data, whose Users and
 * Sessions arrays the tests read back as JSON. Modify walks from the details page to the add-user
 * view model. Saved and OnCloudIdentity drive that view model's commands and wait for their
 * asynchronous results. The constructor resets the session and store before each test, because the
 * static Settings, SecureStorage and MessagingCenter handlers outlive a test.
 */
using System.Linq;
using System.Text.Json.Nodes;
using Bratero.CustomerAuditApplication.Interfaces;
using Prism.Navigation;
using RalmeMex.Common;
using RalmeMex.Interfaces.Services;
using RalmeMex.Models;
using RalmeMex.Tests.Support;
using RalmeMex.ViewModels;
using RalmeMex.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;
using Settings = RalmeMex.Common.Core.Settings;

namespace RalmeMex.Tests.ViewModels
{
    /// <summary>
    /// The App collection gives these tests the same AppFixture instance, and xUnit runs a
    /// collection's tests one at a time, so the static state they change is never shared by two
    /// running tests.
    /// </summary>
    [Collection("App")]
    public class UsersTests
    {
        /// <summary>
        /// Login of a user already held by ApiStandIn with the Associate role; one test also uses
        /// it as an email that clashes with a login.
        /// </summary>
        private const string Associate = "jon.reyes@examplefoods.example";
        private readonly AppFixture _app;

        public UsersTests(AppFixture app)
        {
            _app = app;
            // The manager's store, and no bearer of an earlier test's stand-in.
            _app.Resolve<ISessionManager>().ClearSession();
            // xUnit builds a new instance for each test, so every test starts at the fixture's
            // store with no session.
            Settings.AssignedStoreIdentifier = AppFixture.StoreId;
        }

        [Fact]
        public void StoreUsersAreListedNarrowedBySearchAndOpened()
        {
            using (new ApiStandIn())
            {
                // Navigation sets the page's BindingContext, so the view model is taken from the
                // current page rather than resolved.
                _app.Resolve<INavigationServiceExtension>().NavigateAsync("/NavigationPage/UserHomePage").Wait();
                var users = Assert.IsType<UserHomeViewModel>(_app.CurrentPage.BindingContext);
                users.GetStoreUsers().Wait();
                // ApiStandIn starts with five users at the store; the refused-add test checks that
                // the count is still five afterwards.
                Assert.Equal(5, users.FilteredUsers.Count);

                users.QueryText = "car";
                // The command is run here as the search box's text-changed event would run it.
                users.SearchTextChangedCommand.Execute();
                var carla = Assert.Single(users.FilteredUsers);
                Assert.Equal("DEPROVISIONED", carla.Status);

                // Choosing a row navigates asynchronously, so the test polls until the details
                // page is current.
                users.SelectedUser = carla;
                Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is UserDetailsPage));
                Assert.Equal("Carla Mendez", ((UserDetailsViewModel)_app.CurrentPage.BindingContext).Title);
            }
        }

        [Fact]
        public void AddedUserIsKeptInTheStoreWithItsRoleAndPassword()
        {
            var newUser = new User { Profile = new OktaProfile { FirstName = "Rosa", LastName = "Diaz", Login = "rosa.diaz@examplefoods.example", Password = "Pantry#2027" } };
            using (var api = new ApiStandIn())
            {
                // The user goes under the "SelectedUser" key, the same key Modify uses for an
                // existing user.
                _app.Resolve<INavigationServiceExtension>().NavigateAsync("/NavigationPage/AddUserPage", new NavigationParameters { { "SelectedUser", newUser } }).Wait();
                var viewModel = Assert.IsType<AddUserViewModel>(_app.CurrentPage.BindingContext);
                var submitted = false;
                // The handler is attached before the save runs so the event cannot be raised
                // before anything listens.
                viewModel.SubmittedSuccessfully += (sender, e) => submitted = true;

                viewModel.SelectedUserRole = viewModel.UserRoles.Single(r => r.UntranslatedRole == "Manager");
                viewModel.SaveCommand.Execute();

                Assert.True(AppFixture.WaitFor(() => submitted));
                // The stored JSON keeps the role and stores under Profile but the password at the
                // top level; the store is checked as the first entry of Profile.Stores.
                var rosa = User(api, "rosa.diaz@examplefoods.example");
                Assert.Equal("Manager", (string)rosa["Profile"]["Role"]);
                Assert.Equal("Pantry#2027", (string)rosa["Password"]);
                Assert.Equal(AppFixture.StoreId, (string)rosa["Profile"]["Stores"][0]["LocationIdentifier"]);
                Assert.Contains(_app.Resolve<IUserManagementService>().GetEBXUsers().Result, u => u.Login == "rosa.diaz@examplefoods.example" && u.Status == "ACTIVE");
            }
        }

        [Fact]
        public void AnExistingLoginIsRefusedOnBothWaysOfAdding()
        {
            using (var api = new ApiStandIn())
            {
                var users = _app.Resolve<IUserManagementService>();
                var again = new OktaProfile { FirstName = "Jon", LastName = "Reyes", Login = Associate, Password = "Other#2027", ECAA_Role = "Manager", ECAA_ServiceLocation = AppFixture.StoreId };
                // The first way of adding saves with a login that is already taken. The second
                // creates a new login but gives the taken login as its email. Both must return
                // false.
                Assert.False(users.SaveUserDetails(again).Result);

                again.Login = "maria.lopez@examplefoods.example";
                again.Email = Associate;
                Assert.False(users.CreateNewUser(again).Result);
                // Neither refusal changed the existing user's role or added a row.
                Assert.Equal("Associate", (string)User(api, Associate)["Profile"]["Role"]);
                Assert.Equal(5, api.Data["Users"].AsArray().Count);
            }
        }

        [Fact]
        public void DeactivatedUserIsActivatedAgainWithANewPassword()
        {
            using (var api = new ApiStandIn())
            {
                var users = _app.Resolve<IUserManagementService>();
                var ana = users.GetEBXUsers().Result.Single(u => u.FirstName == "Ana");
                var deactivate = Modify(ana);
                // Saving a user here always sets a password too.
                deactivate.SelectedUser.Profile.Password = "Grill#2027";
                deactivate.SelectedUser.IsActive = false;
                Assert.True(Saved(deactivate));
                ana = users.GetEBXUsers().Result.Single(u => u.FirstName == "Ana");
                Assert.Equal("DEPROVISIONED", ana.Status);
                // A deprovisioned user cannot sign in even with the password just saved.
                Assert.Equal(AuthenticationStatus.Failed, _app.Resolve<ILoginService>().LoginAsync(ana.Login, "Grill#2027").Result.AuthenticationStatus);

                // The second modify sets only a new password and leaves IsActive unchanged, yet
                // the status comes back ACTIVE.
                var activate = Modify(ana);
                activate.SelectedUser.Profile.Password = "Oven#2027";
                Assert.True(Saved(activate));
                Assert.Equal("ACTIVE", users.GetEBXUsers().Result.Single(u => u.FirstName == "Ana").Status);
                Assert.Equal("Oven#2027", (string)User(api, ana.Login)["Password"]);
            }
        }

        [Fact]
        public void PasswordSetForAUserIsKeptAndSignsIn()
        {
            using (var api = new ApiStandIn())
            {
                var luis = _app.Resolve<IUserManagementService>().GetEBXUsers().Result.Single(u => u.FirstName == "Luis");
                var modify = Modify(luis);
                modify.SelectedUser.Profile.Password = "Walkin#2027";
                Assert.True(Saved(modify));

                var login = _app.Resolve<ILoginService>();
                Assert.Equal(AuthenticationStatus.Success, login.LoginAsync(luis.Login, "Walkin#2027").Result.AuthenticationStatus);
                // LogOutAsync is polled to completion. The empty Sessions array shows that the
                // login added a session and the logout removed it.
                var logout = login.LogOutAsync();
                Assert.True(AppFixture.WaitFor(() => logout.IsCompleted));
                Assert.Empty(api.Data["Sessions"].AsArray());
            }
        }

        [Fact]
        public void ThePasswordAlreadySetIsRefused()
        {
            using (var api = new ApiStandIn())
            {
                // The new password equals the one already stored, so the service returns false and
                // the stored value stays as it was.
                var change = new BrateroPasswordChange { Login = Associate, NewPassword = "Associate#2026", SOLVELIA_ServiceLocation = AppFixture.StoreId };
                Assert.False(_app.Resolve<IUserManagementService>().SetUserPassword(change).Result);
                Assert.Equal("Associate#2026", (string)User(api, Associate)["Password"]);
            }
        }

        [Fact]
        public void CloudIdentityChangeIsReadFromThe300ReplyAndKept()
        {
            using (var api = new ApiStandIn())
            {
                // IsRoleChange with an email that differs from the login takes the cloud-identity
                // update path.
                var update = new OktaProfile { Login = "maria.lopez@examplefoods.example", Email = Associate, ECAA_Role = "Manager", ECAA_ServiceLocation = AppFixture.StoreId, IsRoleChange = true };
                var answers = _app.Resolve<IUserManagementService>().UpdateB2CUserDetailsAsync(update).Result;

                // One answer comes back, and the Manager role is kept as the permission name in
                // the first entry of UserPermissions.
                var answer = Assert.Single(answers);
                Assert.Equal(4, answer.CodeId);
                Assert.Equal(200, answer.StatusCode);
                Assert.Equal("BRATERO_MG365_RETAILMANAGER", (string)User(api, Associate)["UserPermissions"][0]["PermissionName"]);
            }
        }

        [Fact]
        public void RoleChangedOnCloudIdentityIsKeptUnderTheRolesName()
        {
            OnCloudIdentity((api, ana, modify) =>
            {
                modify.SelectedUserRole = modify.UserRoles.Single(r => r.UntranslatedRole == "Manager");
                modify.SaveCommand.Execute();
                // The save finishes asynchronously, so the test polls the stored role and gives a
                // message if it times out.
                Assert.True(AppFixture.WaitFor(() => (string)User(api, ana.Login)["Profile"]["Role"] == "Manager"), "role not kept");
            });
        }

        [Fact]
        public void UserLookedUpAgainOnCloudIdentityIsStillDeleted()
        {
            OnCloudIdentity((api, ana, modify) =>
            {
                // As the screen does when the login is typed again: the user is found with her
                // role at this store.
                Assert.True(modify.GetUserDetails().Result);
                modify.DeleteUserCommand.Execute();
                // A delete shows up as the user's UserPermissions array becoming empty.
                Assert.True(AppFixture.WaitFor(() => User(api, ana.Login)["UserPermissions"].AsArray().Count == 0), "delete not sent");
            });
        }

        /// <summary>
        /// Modifies Ana signed in through the web (cloud identity), the manager confirming each
        /// alert on the screen.
        /// </summary>
        private void OnCloudIdentity(System.Action<ApiStandIn, EBXUser, AddUserViewModel> change)
        {
            using (var api = new ApiStandIn())
            {
                var ana = _app.Resolve<IUserManagementService>().GetEBXUsers().Result.Single(u => u.FirstName == "Ana");
                // The acting user becomes the manager whose login is used elsewhere in these
                // tests.
                Settings.UserName = "maria.lopez@examplefoods.example";
                // The current LoginURL is read first so the finally block can put it back. A null
                // value is put back as an empty string.
                var loginUrl = SecureStorage.GetAsync("LoginURL").Result;
                // LoginURL is pointed at a local authorize address under a b2c path for the
                // duration of the change.
                SecureStorage.SetAsync("LoginURL", "http://127.0.0.1:5080/b2c/oauth2/v2.0/authorize").Wait();
                // The fixture's No put aside.
                MessagingCenter.Unsubscribe<Page, AlertArguments>(_app, Page.AlertSignalName);
                MessagingCenter.Subscribe<Page, AlertArguments>(this, Page.AlertSignalName, (shown, alert) => alert.SetResult(true));
                try
                {
                    var modify = Modify(ana);
                    // Xamarin.Forms holds a page's alerts back until the platform is enabled, so
                    // without this no alert signal would reach the handler above.
                    Application.Current.MainPage.IsPlatformEnabled = true;
                    change(api, ana, modify);
                }
                finally
                {
                    // The true-answering handler is removed before the fixture's false-answering
                    // one is restored, so later tests see their alerts refused again.
                    MessagingCenter.Unsubscribe<Page, AlertArguments>(this, Page.AlertSignalName);
                    MessagingCenter.Subscribe<Page, AlertArguments>(_app, Page.AlertSignalName, (shown, alert) => alert.SetResult(false));
                    SecureStorage.SetAsync("LoginURL", loginUrl ?? string.Empty).Wait();
                }
            }
        }

        /// <summary>
        /// Opens the user's details from the list's row and modifies it, as the manager does.
        /// </summary>
        private AddUserViewModel Modify(EBXUser user)
        {
            // The user is handed over under the same "SelectedUser" key that the list's row
            // passes.
            _app.Resolve<INavigationServiceExtension>().NavigateAsync("/NavigationPage/UserDetailsPage", new NavigationParameters { { "SelectedUser", user } }).Wait();
            ((UserDetailsViewModel)_app.CurrentPage.BindingContext).ModifyCommand.Execute();
            // ModifyCommand navigates asynchronously, so the test waits for the add-user page
            // before reading its BindingContext.
            Assert.True(AppFixture.WaitFor(() => _app.CurrentPage is AddUserPage));
            return (AddUserViewModel)_app.CurrentPage.BindingContext;
        }

        private static bool Saved(AddUserViewModel viewModel)
        {
            var saved = false;
            viewModel.SavedSuccessfully += (sender, e) => saved = true;
            viewModel.SaveCommand.Execute();
            // The result is false if SavedSuccessfully is not raised before WaitFor gives up.
            return AppFixture.WaitFor(() => saved);
        }

        private static JsonNode User(ApiStandIn api, string login)
        {
            // Single throws if no stored user has that login, or if more than one does.
            return api.Data["Users"].AsArray().Single(u => (string)u["Profile"]["Login"] == login);
        }
    }
}
