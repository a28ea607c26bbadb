/*
 * A RefreshView with two bindable aliases: IsPullToRefreshEnabled is copied into IsEnabled, and
 * RefreshCommand is copied into Command. The spinner itself is RefreshView's own IsRefreshing.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace RalmeMex.Controls
{
    /// <summary>
    /// Wraps its content so that pulling it down runs RefreshCommand, while IsRefreshing shows the
    /// spinner; IsPullToRefreshEnabled turns the gesture on or off.
    /// </summary>
    public class PullToRefreshControl : RefreshView
    {
        /// <summary>
        /// Defaults to true, but the callback runs only on a change. IsEnabled keeps its own value
        /// until this property is set to something different.
        /// </summary>
        public static readonly BindableProperty IsPullToRefreshEnabledProperty =
            BindableProperty.Create(nameof(IsPullToRefreshEnabled), typeof(bool), typeof(PullToRefreshControl), true,
                propertyChanged: (bindable, oldValue, newValue) => ((PullToRefreshControl)bindable).IsEnabled = (bool)newValue);

        /// <summary>
        /// Setting null also clears Command, so pulling then runs nothing.
        /// </summary>
        public static readonly BindableProperty RefreshCommandProperty =
            BindableProperty.Create(nameof(RefreshCommand), typeof(ICommand), typeof(PullToRefreshControl), null,
                propertyChanged: (bindable, oldValue, newValue) => ((PullToRefreshControl)bindable).Command = (ICommand)newValue);

        public bool IsPullToRefreshEnabled
        {
            get { return (bool)GetValue(IsPullToRefreshEnabledProperty); }
            set { SetValue(IsPullToRefreshEnabledProperty, value); }
        }

        public ICommand RefreshCommand
        {
            get { return (ICommand)GetValue(RefreshCommandProperty); }
            set { SetValue(RefreshCommandProperty, value); }
        }
    }
}
