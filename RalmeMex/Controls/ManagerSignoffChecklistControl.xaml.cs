/*
 * Defines a Xamarin.Forms view that loads its compiled XAML layout on construction and accepts
 * checklists grouped by a string key through a bindable property.
 */
using RalmeMex.Common;
using RalmeMex.Common.Localization;
using RalmeMex.Converters;
using RalmeMex.Models;
using Prism.Services;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ManagerSignoffChecklistControlItem : ContentView
    {
        /// <summary>
        /// Registered with a null default and two-way binding as the default mode, so bindings to
        /// it need not state a mode.
        /// </summary>
        public static readonly BindableProperty GroupChecklistsProperty =
            BindableProperty.Create("GroupChecklists", typeof(IEnumerable<IGrouping<string, Checklist>>), typeof(ManagerSignoffChecklistControlItem), null, BindingMode.TwoWay);

        public IEnumerable<IGrouping<string, Checklist>> GroupChecklists
        {
            get
            {
                return (IEnumerable<IGrouping<string, Checklist>>)GetValue(GroupChecklistsProperty);
            }
            set
            {
                SetValue(GroupChecklistsProperty, value);
            }
        }

        public ManagerSignoffChecklistControlItem()
        {
            // Builds the controls declared in the matching XAML file; this must run before those
            // controls are used.
            InitializeComponent();
        }
    }
}
