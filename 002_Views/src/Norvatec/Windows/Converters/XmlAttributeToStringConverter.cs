/*
 * Shows an XmlAttribute in a binding by returning what csp.p produces for it; any other value,
 * null included, is returned unchanged, and converting back always throws.
 */
using System;
using System.Windows.Data;
using System.Xml;
using Views;

namespace Norvatec.Windows.Converters
{
    public class XmlAttributeToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value is XmlAttribute attribute) return csp.p(attribute);
            return value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw ExceptionFactory2.p();
        }
    }
}
