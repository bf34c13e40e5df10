/*
 * Returns true when the first two bound values, summed and rounded to two decimals, are less than
 * the third value rounded the same way. A null array, a null item or a NaN gives false.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Dialogs
{
	public sealed partial class SumBelowThresholdConverter : IMultiValueConverter
	{
		public object Convert(object[] value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value == null)
				return false;

			if (value[0] == null || value[1] == null || value[2] == null)
				return false;

			if (value[0].Equals(double.NaN) || value[1].Equals(double.NaN) || value[2].Equals(double.NaN))
				return false;

			double from = 0.0;
			double to = 0.0;
			double f = 0.0;

			// The strings are parsed with the current culture, not the culture argument, and
			// anything unparsable counts as 0. Example: 1.5 + 2.25 = 3.75 is less than 3.8, so the
			// result is true, but against 3.75 it is false.
			Double.TryParse(value[0].ToString(), out from);
			Double.TryParse(value[1].ToString(), out to);
			Double.TryParse(value[2].ToString(), out f);

			if (Math.Round(from + to, 2) < Math.Round(f, 2))
				return true;

			return false;
		}
	}
}
