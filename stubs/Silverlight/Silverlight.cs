// Plain stand-in for the Silverlight plug-in and its browser page, which host FeedReader and
// can't be had here. Called members only.
using System;

namespace System.Windows
{
    public class UIElement
    {
    }

    public class FrameworkElement : UIElement
    {
        public Object DataContext { get; set; }
    }
}

namespace System.Windows.Data
{
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture);
        object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture);
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static readonly HtmlWindow Window = new HtmlWindow();
    }

    public class HtmlWindow
    {
        // Stands for the browser opening the page.
        public void Navigate(Uri uri)
        {
            Console.WriteLine("Navigate: " + uri.AbsoluteUri);
        }
    }
}
