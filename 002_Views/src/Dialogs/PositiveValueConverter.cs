/*
 * Turns a bound number into true when it is above zero, for one-way bindings.
 */
using System;
using System.Windows.Data;
using System.Globalization;

namespace Dialogs
{
    public sealed class PositiveValueConverter : IValueConverter
    {
        public Object Convert(Object var, Type type, Object source, CultureInfo cultureInfo)
        {
            // Null gives false, and the value must be a boxed Double to unbox.
            return var != null && (Double)var > 0;
        }
        public Object ConvertBack(Object var, Type type, Object source, CultureInfo cultureInfo)
        {
            throw new NotSupportedException();
        }
    }
}
