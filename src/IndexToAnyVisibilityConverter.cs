/*
 * Maps a bound integer to TrueTo when it equals TrueIndex and to FalseTo otherwise. The defaults,
 * Visible and Collapsed, are written back on the first call.
 */
namespace CalvaTo {
    using System;
    using System.Globalization;
    using System.Windows;
    using System.Windows.Data;

    public class IndexToAnyVisibilityConverter : IValueConverter
    {
        public int TrueIndex { get; set; }
        public Visibility? TrueTo { get; set; }
        public Visibility? FalseTo { get; set; }
        public object Convert(object value, Type targetType,
                                object parameter, CultureInfo culture)
        {
            if (!TrueTo.HasValue)
                TrueTo = Visibility.Visible;
            if (!FalseTo.HasValue)
                FalseTo = Visibility.Collapsed;

            // Input that is not an int, null included, becomes -1 and so matches only a TrueIndex
            // of -1.
            int index = -1;
            if (value is int)
                index = (int)value;
            return (index == TrueIndex) ? TrueTo : FalseTo;
        }
        public object ConvertBack(object value, Type targetType,
                                    object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

}
