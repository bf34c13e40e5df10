namespace ZalsaTia.Converters
{
    using ZalsaTia;
    using ZalsaTia.GameObjects;
    using System;
    using System.Windows;
    using System.Windows.Controls;

    public class Currency
    {
        private string _name;
        private double _value;
        private string _symbol;

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public double Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }

        public string Symbol
        {
            get
            {
                return _symbol;
            }
            set
            {
                _symbol = value;
            }
        }

        /// <summary>
        /// Value is units per pound; Math.Round sends halves to the even number, so 3 pounds at 1.5
        /// gives 4.5 and then 4.
        /// </summary>
        public static int poundToCurrency(int valuePounds, Currency currency)
        {
            double dValue = valuePounds * currency.Value;
            return (int)Math.Round(dValue);

        }

        /// <summary>
        /// Not an exact inverse: 1 pound at 0.4 becomes 0, which converts back to 0.
        /// </summary>
        public static int CurrencyToPound(int value, Currency currency)
        {
            double dValue = value / currency.Value;
            return (int)Math.Round(dValue);
        }

        public override string ToString()
        {
            return this.Name + " " + this.Symbol;
        }

    }
}
