/*
 * Adds two bindable properties: a list of section id/name pairs and the selected section id, both
 * two-way by default so a view model can supply choices and read back the selection.
 */
using RalmeMex.Common;
using RalmeMex.Controls;
using RalmeMex.Entities;
using RalmeMex.Models;
using RalmeMex.ViewModels;
using Prism.DryIoc;
using Prism.Ioc;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Controls
{
	public partial class IosCheckListContent : ContentView
	{
		private bool hasChanged;
		private bool isView;


		#region Command

		#region Binding Property

		/// <summary>
		/// Each pair maps a section id to its display text; null until bound.
		/// </summary>
		public IList<KeyValuePair<long, string>> SectionList
		{
			get { return (IList<KeyValuePair<long, string>>)GetValue(SectionListProperty); }
			set { SetValue(SectionListProperty, value); }
		}

		public long SpinnerSelectionSection
		{
			get { return (long)GetValue(SpinnerSelectedValueProperty); }
			set { SetValue(SpinnerSelectedValueProperty, value); }
		}

		public static readonly BindableProperty SectionListProperty =
			BindableProperty.Create(nameof(SectionList), typeof(IList<KeyValuePair<long, string>>),
				typeof(IosCheckListContent), null, BindingMode.TwoWay,
				null);
		/// <summary>
		/// Registered under the SpinnerSelectionSection name, so bindings must target that name
		/// rather than this field's.
		/// </summary>
		public static readonly BindableProperty SpinnerSelectedValueProperty =
		BindableProperty.Create(nameof(SpinnerSelectionSection), typeof(long),
			typeof(IosCheckListContent), default(long), BindingMode.TwoWay,
			null);
		#endregion
		#endregion


	}
}
