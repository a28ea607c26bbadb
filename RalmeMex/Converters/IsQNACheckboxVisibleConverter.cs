using System;
using System.Globalization;
using RalmeMex.Interfaces.ViewModels;
using Xamarin.Forms;

namespace RalmeMex.Converters
{
    /// <summary>
    /// The "question not available" box shows when the question offers it and the checklist of the page given as parameter is active.
    /// </summary>
    public class IsQNACheckboxVisibleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var isAvailable = value is bool flag && flag;
            var checklistViewModel = (parameter as BindableObject)?.BindingContext as IChecklistViewModel;
            return isAvailable && (checklistViewModel?.SelectedChecklist?.IsActive ?? true);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
