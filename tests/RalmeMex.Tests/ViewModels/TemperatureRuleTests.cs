using RalmeMex.Interfaces.ViewModels;
using RalmeMex.Models;
using RalmeMex.Tests.Support;
using RalmeMex.ViewModels;
using Xunit;

namespace RalmeMex.Tests.ViewModels
{
    [Collection("App")]
    public class TemperatureRuleTests
    {
        private readonly AppFixture _app;

        public TemperatureRuleTests(AppFixture app)
        {
            _app = app;
        }

        /// <summary>
        /// The food item's type picks the store's gauge range; a cold item without a low limit (a hot
        /// one without a high limit) is held to the gauge's. The type names are those the checklist
        /// screen compares with (FoodItemType's names).
        /// </summary>
        [Theory]
        [InlineData("ColdHolding", -2.0, 5.0)]
        [InlineData("Cooling", 0.0, 21.0)]
        [InlineData("HotHolding", 57.0, 90.0)]
        [InlineData("Cooking", 63.0, 100.0)]
        public void FoodItemTypeSetsGaugeRangeAndMissingComplianceLimit(string foodItemType, double low, double high)
        {
            _app.SaveStoreConfiguration("f", c =>
            {
                c.ColdHoldingLowTemperature = -2;
                c.ColdHoldingHighTemperature = 5;
                c.CoolingLowTemperature = 0;
                c.CoolingHighTemperature = 21;
                c.HotHoldingLowTemperature = 57;
                c.HotHoldingHighTemperature = 90;
                c.CookingLowTemperature = 63;
                c.CookingHighTemperature = 100;
            });
            var cold = foodItemType == "ColdHolding" || foodItemType == "Cooling";
            var viewModel = Assert.IsType<TemperatureViewModel>(_app.Resolve<ITemperatureViewModel>());

            viewModel.SelectedFoodItem = new FoodItem { Id = 7, Text = "Potato salad", FoodItemType = foodItemType, ComplianceTemperatureHigh = cold ? 4 : null, ComplianceTemperatureLow = cold ? null : 60 };

            Assert.Equal(low, viewModel.GaugeLowTemp);
            Assert.Equal(high, viewModel.GaugeHighTemp);
            Assert.Equal(cold ? low : 60, viewModel.ComplianceLowTemp);
            Assert.Equal(cold ? 4 : high, viewModel.ComplianceHighTemp);
        }
    }
}
