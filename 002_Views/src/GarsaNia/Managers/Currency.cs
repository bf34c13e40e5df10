/*
 * A named currency with a symbol and a rate in Value, plus static helpers that convert amounts
 * with that rate and round to a whole number; the double helper multiplies by the rate while both
 * int helpers divide by it, so they convert in opposite directions.
 */
using System;
using System.Linq;
using System.Diagnostics;

namespace GarsaNia.Managers
{
    public class Currency
    {
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _name;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private double _value;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _symbol;
        
        public Currency() { }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public double Value
        {
            get { return _value; }
            set { _value = value; }
        }

        public string Symbol
        {
            get { return _symbol; }
            set { _symbol = value; }
        }

        internal static double convertAmountToCurrentDoubleDouble(double value, Currency currency)
        {
            // Example: 1000 at a rate of 0.5 gives 500; Math.Round with no mode rounds halves to
            // the even neighbour, so 2.5 becomes 2.
            double valueTotal = value * currency.Value;

            return Math.Round(valueTotal);
        }

        internal static int convertAmountToCurrentInteger(int value, Currency currency)
        {
            // Example: 1000 at a rate of 0.5 gives 2000, the reverse of the double helper.
            double valueTotal = value / currency.Value;

            return (int)Math.Round(valueTotal);
        }

        internal static double convertAmountToCurrentDouble(int value, Currency currency)
        {
            double valueTotal = value / currency.Value;

            // Same division and rounding as the integer helper, but the result stays a double
            // instead of being cast to int.
            return Math.Round(valueTotal);
        }

        public override string ToString()
        {
            // Name "Euro" with Symbol "EUR" gives "Euro EUR".
            return String.Concat(Name, " ", Symbol);
        }
    }
}
