using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace ProductionProgrammer.Views
{
    /// <summary>
    /// Shows an element only while the bound value (e.g. ViewModel_Main.ActiveView) is the one named
    /// by the converter parameter.
    /// </summary>
    public class EnumToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value?.ToString() == parameter?.ToString() ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
