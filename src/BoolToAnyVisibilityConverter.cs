/*
 * Maps a bound boolean to a configurable Visibility, Visible for true and Collapsed for false
 * unless TrueTo or FalseTo are set.
 */
namespace CalvaTo
{
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    public class BoolToAnyVisibilityConverter : IValueConverter
    {
        public Visibility? TrueTo { get; set; }
        public Visibility? FalseTo { get; set; }
        public object Convert(object value, Type targetType,
                                object parameter, CultureInfo culture)
        {
            // Unset targets are filled in on the first call and kept on the instance, so later
            // calls reuse them.
            if (!TrueTo.HasValue)
                TrueTo = Visibility.Visible;
            if (!FalseTo.HasValue)
                FalseTo = Visibility.Collapsed;

            bool flag = false;
            // Anything that is not a bool, null included, counts as false and yields FalseTo.
            if (value is bool)
                flag = (bool)value;
            return (flag) ? TrueTo : FalseTo;
        }
        public object ConvertBack(object value, Type targetType,
                                    object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

}
