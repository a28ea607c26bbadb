/*
 * Gives the checklist view bindable properties whose change callbacks push each new value straight
 * into a named child element. Two grid row heights go into rows, a view goes into a content host,
 * and a submit command is taken from the binding context. Every callback dereferences those named
 * elements, so they must exist before any of these properties change.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace RalmeMex.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class IosCheckListContent : ContentView
    {
        /// <summary>
        /// The default is star sizing. A change callback only runs when the new value differs from
        /// the current one, so leaving the default keeps the row height that was declared.
        /// </summary>
        public static readonly BindableProperty TopRowHeightProperty = BindableProperty.Create("TopRowHeight", typeof(GridLength), typeof(IosCheckListContent), GridLength.Star, BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                var root = (IosCheckListContent)bindable;
                root.TopRow.Height = (GridLength)newValue;
            });

        public GridLength TopRowHeight
        {
            get
            {
                return (GridLength)GetValue(TopRowHeightProperty);
            }

            set
            {
                SetValue(TopRowHeightProperty, value);
            }
        }

        public static readonly BindableProperty BottomRowHeightProperty = BindableProperty.Create("BottomRowHeight", typeof(GridLength), typeof(IosCheckListContent), GridLength.Star, BindingMode.TwoWay,
            propertyChanged: (bindable, oldValue, newValue) =>
            {
                var root = (IosCheckListContent)bindable;
                root.BottomRow.Height = (GridLength)newValue;
            });

        public GridLength BottomRowHeight
        {
            get
            {
                return (GridLength)GetValue(BottomRowHeightProperty);
            }

            set
            {
                SetValue(BottomRowHeightProperty, value);
            }
        }


        public static readonly BindableProperty ChecklistContentProperty = BindableProperty.Create("ChecklistContent", typeof(View), typeof(IosCheckListContent),
           propertyChanged: OnContentChanged);


        public View ChecklistContent
        {
            get
            {
                return (View)GetValue(ChecklistContentProperty);
            }

            set
            {
                this.SetValue(ChecklistContentProperty, value);
            }
        }

        /// <summary>
        /// Setting null clears the host's content, because the value is passed through unchanged.
        /// </summary>
        private static void OnContentChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var root = (IosCheckListContent)bindable;
            root.ChecklistContentControl.Content = (View)newValue;
        }

        /// <summary>
        /// There is no CLR wrapper for this property, and the callback ignores the value it
        /// receives. Setting the property only serves as a trigger to copy the command.
        /// </summary>
        public static readonly BindableProperty commandsProperty = BindableProperty.Create("commandOptions", typeof(Action<object>), typeof(IosCheckListContent), default(Action<object>), BindingMode.OneWay, null, OnCommandOptionsChanged, null, null);
        private static void OnCommandOptionsChanged(BindableObject bindable, object oldValue, object newValue)
        {

            var root = (IosCheckListContent)bindable;
            // The context is read dynamically, so submit_Command is resolved at run time, and a
            // context without that member throws. A null context leaves the button's command as it
            // was.
            var outer = root.BindingContext as dynamic;
            if (outer != null)
            {
                root.SubmitButton.Command = outer.submit_Command;

            }
        }

        /// <summary>
        /// This setter is write-only. It hands a context to the inner list and leaves this view's
        /// own context untouched.
        /// </summary>
        public object BindingContextData { set => listView.BindingContext = value; }
    }
}
