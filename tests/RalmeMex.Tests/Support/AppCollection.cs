using Xunit;

namespace RalmeMex.Tests.Support
{
    /// <summary>
    /// Tests that touch the started app (Application.Current, Settings, AppConfig, the one SQLite file)
    /// run in this collection, one at a time, over one AppFixture.
    /// </summary>
    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<AppFixture>
    {
    }
}
