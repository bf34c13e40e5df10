using System;
using System.Globalization;
using System.Windows.Data;

namespace Norvatec.Windows.Converters
{
    public partial class FmrteLanguageNameConverter : IValueConverter
    {
        /// <summary>
        /// A culture name such as "de-DE" shows as that language's own name.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is string name ? new CultureInfo(name).NativeName : value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
