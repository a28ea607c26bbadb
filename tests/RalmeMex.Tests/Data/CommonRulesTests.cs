using System;
using System.Globalization;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.Common.Helpers;
using RalmeMex.Tests.Support;
using Settings = RalmeMex.Common.Core.Settings;
using Xunit;

namespace RalmeMex.Tests.Data
{
    /// <summary>
    /// RalmeMex.Common: the embedded service configuration, settings kept in preferences and
    /// the rules that read them. In the App collection: Settings and AppConfig are process-wide.
    /// </summary>
    [Collection("App")]
    public class CommonRulesTests
    {
        public CommonRulesTests(AppFixture app)
        {
        }

        /// <summary>
        /// The embedded configuration that Constants.SVC_CONFIG_FILE names fills every address of
        /// SvcConfig, all pointing at this machine.
        /// </summary>
        [Fact]
        public void EmbeddedServiceConfigurationPointsAtThisMachine()
        {
            SvcConfig config;
            using (var reader = new StreamReader(typeof(RalmeMex.App).Assembly.GetManifestResourceStream(Constants.SVC_CONFIG_FILE)))
            {
                config = JsonConvert.DeserializeObject<SvcConfig>(reader.ReadToEnd());
            }

            var addresses = typeof(SvcConfig).GetProperties()
                .Select(p => p.GetValue(config) as string)
                .Where(v => v != null && v.StartsWith("http", StringComparison.OrdinalIgnoreCase))
                .ToList();

            Assert.StartsWith("http://127.0.0.1:", config.ChecklistAPIBaseAddress);
            Assert.NotEmpty(addresses);
            Assert.All(addresses, a => Assert.True(new Uri(a).IsLoopback, a));
        }

        /// <summary>
        /// The offline warning rule reads the last checklist update time kept in preferences.
        /// </summary>
        [Theory]
        [InlineData(13.0, true)]
        [InlineData(1.0, false)]
        [InlineData(null, false)]
        public void LastUpdateOlderThanTwelveHoursCounts(double? hoursAgo, bool expected)
        {
            var previous = Settings.LastListUpdateCheckListServiceMetaDataCheck;
            try
            {
                Settings.LastListUpdateCheckListServiceMetaDataCheck = hoursAgo.HasValue ? DateTime.Now.AddHours(-hoursAgo.Value) : (DateTime?)null;

                Assert.Equal(expected, AppConfig.WasAppOfflineMoreThanTweleveHours);
            }
            finally
            {
                Settings.LastListUpdateCheckListServiceMetaDataCheck = previous;
            }
        }

        /// <summary>
        /// Readings are kept in Celsius and shown in the scale kept in the settings, with at most
        /// two decimals; text that is no number gives null.
        /// </summary>
        [Theory]
        [InlineData(AppConfig.TemperatureMeasurementUnits.Celsius, "21.5", "21.5")]
        [InlineData(AppConfig.TemperatureMeasurementUnits.Celsius, "3.456", "3.46")]
        [InlineData(AppConfig.TemperatureMeasurementUnits.Celsius, "-4", "-4")]
        [InlineData(AppConfig.TemperatureMeasurementUnits.Fahrenheit, "21.5", "70.7")]
        [InlineData(AppConfig.TemperatureMeasurementUnits.Fahrenheit, "x", null)]
        public void TemperatureShownInTheSelectedScale(AppConfig.TemperatureMeasurementUnits scale, string reading, string expected)
        {
            var previousScale = Settings.SelectedTemperatureScale;
            var previousCulture = CultureInfo.CurrentCulture;
            try
            {
                CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
                Settings.SelectedTemperatureScale = scale;

                var shown = CommonUtility.FormatTemperature(reading, CultureInfo.InvariantCulture);

                if (expected == null)
                {
                    Assert.Null(shown);
                }
                else
                {
                    Assert.StartsWith(expected, shown);
                    Assert.False(char.IsDigit(shown.Substring(expected.Length).FirstOrDefault()));
                }
            }
            finally
            {
                Settings.SelectedTemperatureScale = previousScale;
                CultureInfo.CurrentCulture = previousCulture;
            }
        }

        /// <summary>
        /// A device whose culture writes decimals with a comma still shows the reading's decimals
        /// in the app language's format.
        /// </summary>
        [Fact]
        public void TemperatureKeepsItsDecimalsWhenTheDeviceCultureDiffersFromTheLanguage()
        {
            var previousScale = Settings.SelectedTemperatureScale;
            var previousCulture = CultureInfo.CurrentCulture;
            var previousLanguage = AppConfig.SelectedLanguageCode;
            try
            {
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                AppConfig.SelectedLanguageCode = "en-US";
                Settings.SelectedTemperatureScale = AppConfig.TemperatureMeasurementUnits.Celsius;

                Assert.Equal("3.46", CommonUtility.FormatTemperature("3.46", CultureInfo.InvariantCulture, useNotation: false));
            }
            finally
            {
                Settings.SelectedTemperatureScale = previousScale;
                CultureInfo.CurrentCulture = previousCulture;
                AppConfig.SelectedLanguageCode = previousLanguage;
            }
        }
    }
}
