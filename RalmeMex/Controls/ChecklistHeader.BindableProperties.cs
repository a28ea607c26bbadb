/*
 * Declares the bindable properties of the partial ChecklistHeader view, so its progress text and
 * question, comment and answered counts can be bound.
 */
using Xamarin.Forms;

namespace RalmeMex.Controls
{
    public partial class ChecklistHeader : ContentView
    {
        #region Bindable Properties

        /// <summary>
        /// Defaults to null and binds OneWay, so only source changes reach the header.
        /// </summary>
        public static readonly BindableProperty ProgressTextProperty =
            BindableProperty.Create("ProgressText", typeof(string), typeof(ChecklistHeader), default(string), BindingMode.OneWay);

        public static readonly BindableProperty TotalQuestionsCountProperty =
            BindableProperty.Create("TotalQuestionsCount", typeof(int), typeof(ChecklistHeader), default(int), BindingMode.OneWay);

        /// <summary>
        /// TwoWay, like AnsweredCount, so a value set on the control is also written back to the
        /// bound source; int properties default to 0.
        /// </summary>
        public static readonly BindableProperty TotalCommentsCountProperty =
              BindableProperty.Create("TotalCommentsCount", typeof(int), typeof(ChecklistHeader), default(int), BindingMode.TwoWay);

        public static readonly BindableProperty AnsweredCountProperty =
            BindableProperty.Create("AnsweredCount", typeof(int), typeof(ChecklistHeader), default(int), BindingMode.TwoWay);

        #endregion
    }
}
