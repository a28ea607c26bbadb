using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;
using Prism.Navigation;
using RalmeMex.Common;
using RalmeMex.Models;
using RalmeMex.Tests.Support;
using RalmeMex.ViewModels;
using Xunit;

namespace RalmeMex.Tests.ViewModels
{
    [Collection("App")]
    public class UsersTests
    {
        private readonly AppFixture _app;

        public UsersTests(AppFixture app)
        {
            _app = app;
        }

        [Fact]
        public void AddedUserIsPostedWithRoleAndStore()
        {
            var newUser = new User { Profile = new OktaProfile { FirstName = "Ana", LastName = "Ruiz", Login = "ana.ruiz@store12.example", Password = "Bakery#2024" } };
            var answers = new Dictionary<string, string> { ["/securityapi/api/SaveStoreNewUserUrl"] = "\"ok\"" };
            using (var api = new ApiListener(answers))
            {
                _app.Resolve<INavigationServiceExtension>().NavigateAsync("/NavigationPage/AddUserPage", new NavigationParameters { { "SelectedUser", newUser } }).Wait();
                var viewModel = Assert.IsType<AddUserViewModel>(_app.CurrentPage.BindingContext);
                var submitted = false;
                viewModel.SubmittedSuccessfully += (sender, e) => submitted = true;

                viewModel.SelectedUserRole = viewModel.UserRoles.Single(r => r.UntranslatedRole == "Associate");
                viewModel.SaveCommand.Execute();

                Assert.True(AppFixture.WaitFor(() => submitted));
                var post = api.Requests.Single(r => r.Key.StartsWith("POST /securityapi/api/SaveStoreNewUserUrl"));
                var body = JObject.Parse(post.Value);
                Assert.Equal("ana.ruiz@store12.example", (string)body["login"]);
                Assert.Equal("Associate", (string)body["ECAA_Role"]);
                Assert.Equal(AppFixture.StoreId, (string)body["ECAA_ServiceLocation"]);
            }
        }
    }
}
