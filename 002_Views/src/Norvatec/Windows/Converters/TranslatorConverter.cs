using System;
using System.Globalization;
using System.Windows.Data;

namespace Norvatec.Windows.Converters
{
    public partial class TranslatorConverter : IValueConverter
    {
        /// <summary>
        /// Binding must be one way, since converting back always throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
