/*
 * Binding converter that shows a date as day and month and passes strings through unchanged;
 * converting back is not supported.
 */
using System;
using System.Windows.Data;

namespace FeedReader.Models
{
    public class DateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any value that is not a string is unboxed as DateTime, so null or another type
            // throws; 7 March with any year gives "07.03.".
            if (value is String) {
                return value;
            } else {
                return ((DateTime)value).ToString("dd.MM.");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
