/*
 * Passes values to the target unchanged; on the way back, turns an IList into a sequence of T and
 * leaves anything else unchanged.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace a {
  internal class Akp<T> : IValueConverter {
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
      return value;
    }
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
      IList list = value as IList;
      if (list == null) {
        return value;
      }
      // Cast is deferred, so an element that isn't a T throws only once the result is enumerated.
      return list.Cast<T>();
    }
  }
}
