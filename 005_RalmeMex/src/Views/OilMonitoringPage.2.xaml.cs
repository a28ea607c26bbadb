using Xamarin.Forms;
using RalmeMex.Controls;
using RalmeMex.Models;
using RalmeMex.Common.Core;

namespace RalmeMex.Views
{
    public partial class OilMonitoringPage : BaseContentPage, IPageInitializer
    {
        /// <summary>
        /// Two-way by default, so a question replaced on the page flows back to the bound source
        /// without setting the mode in XAML.
        /// </summary>
        public static readonly BindableProperty TPMQuestionProperty =
            BindableProperty.Create("TPMQuestion", typeof(ChecklistQuestion), typeof(OilMonitoringPage),
                defaultBindingMode: BindingMode.TwoWay);

        /// <summary>
        /// Nullable decimal so no reading is distinct from zero; two-way binding pushes page edits
        /// back to the model, and OnTPMValueChanged runs on each new value.
        /// </summary>
        public static readonly BindableProperty TPMValueProperty =
            BindableProperty.Create("TPMValue", typeof(decimal?), typeof(OilMonitoringPage),
                defaultBindingMode: BindingMode.TwoWay,
                propertyChanged: OnTPMValueChanged);
    }
}
