using DryIoc;
using RalmeMex.Common;
using RalmeMex.Common.Core;
using RalmeMex.Common.Extensions;
using RalmeMex.Common.LanguageResource;
using RalmeMex.Controls;
using RalmeMex.Entities;
using RalmeMex.Interfaces;
using RalmeMex.Models;
using RalmeMex.Models.Payloads;
using RalmeMex.ViewModels;
using Newtonsoft.Json;
using Prism.Modularity;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Views
{
    /// <summary>
    /// Defines the Temperature Page page
    /// </summary>
    public partial class TemperaturePage : BaseContentPage, IPageInitializer
    {
        #region Variables

        /// <summary>
        /// Registers the bindable properties of the page.
        /// </summary>
        static TemperaturePage()
        {
            // TemperatureQuestion has both a changing and a changed callback, so the page sees the
            // old question before it is replaced. The default is null, so both callbacks can run
            // with a null value.
            TemperatureQuestionProperty = BindableProperty.Create(nameof(TemperatureQuestion),
                typeof(ChecklistQuestion), typeof(TemperaturePage), null, BindingMode.OneWay, null, new BindableProperty.BindingPropertyChangedDelegate(OnTemperatureQuestionChanged), new BindableProperty.BindingPropertyChangingDelegate(OnTemperatureQuestionChanging), null, null);
            TemperatureScaleProperty = BindableProperty.Create("TemperatureScale",
                typeof(AppConfig.TemperatureMeasurementUnits), typeof(TemperaturePage), default(AppConfig.TemperatureMeasurementUnits), BindingMode.OneWay, null, new BindableProperty.BindingPropertyChangedDelegate(OnTemperatureScaleChanged), null, null, null);
            // The value is a nullable decimal with a null default, so "no reading yet" stays
            // separate from a real reading of zero.
            TemperatureValueProperty = BindableProperty.Create("TemperatureValue",
                typeof(decimal?), typeof(TemperaturePage), null, BindingMode.OneWay, null, new BindableProperty.BindingPropertyChangedDelegate(OnTemperatureValueChanged), null, null, null);
            // Only ProgressBarVisible is TwoWay, so a change made on the page flows back to its
            // bound source. The other three properties only flow into the page.
            ProgressBarVisibleProperty = BindableProperty.Create("ProgressBarVisible",
                typeof(bool), typeof(TemperaturePage), false, BindingMode.TwoWay, null, new BindableProperty.BindingPropertyChangedDelegate(OnProgressBarVisibleChanged), null, null, null);
        }
        #endregion
    }
}
