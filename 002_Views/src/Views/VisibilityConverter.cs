/*
 * Four converters that turn bound values into display text. TranslationConverter passes strings to
 * xv.p together with a fallback delegate that is evaluated lazily; StringFormatConverter looks up
 * a resource whose key is built from the value and otherwise wraps the value in fixed text;
 * WagesTextConverter ignores its input and picks a resource by the current wage period;
 * ProbabilityTextConverter builds text from two counts taken from a wonderkid probability view
 * model. All of them read fixed strings from StringTable, and the localised ones go through
 * ResourceLookup with CultureSource.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Data;
using Norvatec.Framework.Settings;

namespace Views
{
    public class TranslationConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter 成員

        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The text is held in a fresh state object on each call, so the delegates handed to
            // xv.p read this call's text whenever they run.
            ConverterState state = new ConverterState();
            state.Text = value as string;
            // Non-string values, null included, are returned unchanged.
            if (state.Text == null)
            {
                return value;
            }

            // A missing or non-string parameter becomes an empty format.
            string format = parameter as string ?? string.Empty;
            // The result of eb.p on the format is compared with a table value: in one case the
            // text is combined with the format through SelfHolder531.p and paired with GetLabel,
            // otherwise the raw text is paired with GetDescription.
            if ((eb.p(format) ? 1 : 0) == ArrayTable.GetInt(0))
            {
                return xv.p(SelfHolder531.p(format, StringTable.Get(44962), state.Text), new Func<string>(state.GetLabel), ArrayTable.GetInt(1) != 0);
            }
            return xv.p(state.Text, new Func<string>(state.GetDescription), ArrayTable.GetInt(1) != 0);
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw global::ExceptionFactory.p();
        }

        private sealed class ConverterState
        {
            public string Text;

            /// <summary>
            /// Both helpers pass the same text to crg.p and differ only in the table string they
            /// add.
            /// </summary>
            internal string GetLabel() => crg.p(Text, StringTable.Get(44943));

            internal string GetDescription() => crg.p(Text, StringTable.Get(44913));
        }
    }
    #endregion
}

namespace Views
{
    public class StringFormatConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter 成員

        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The resource key is a fixed prefix followed by the value's formatted text; a null
            // value appends nothing, so only the prefix is looked up.
            DefaultInterpolatedStringHandler handler = new DefaultInterpolatedStringHandler(ArrayTable.GetInt(8), ArrayTable.GetInt(1));
            InterpolationAppender.p(ref handler, StringTable.Get(43069));
            handler.AppendFormatted<object>(value);
            string key = InterpolationBuilder.p(ref handler);
            string text = ResourceLookup.p(CultureSource.p(), key);

            object result;
            // The looked-up text is used when eb.p returns false for it; otherwise the value is
            // returned wrapped between two fixed strings.
            if (!eb.p(text))
            {
                result = text;
            }
            else
            {
                handler = new DefaultInterpolatedStringHandler(ArrayTable.GetInt(19), ArrayTable.GetInt(1));
                InterpolationAppender.p(ref handler, StringTable.Get(43049));
                handler.AppendFormatted<object>(value);
                InterpolationAppender.p(ref handler, StringTable.Get(43011));
                result = InterpolationBuilder.p(ref handler);
            }
            return result;
        }

        /// <summary>
        /// Returns the display text as it is rather than reversing the lookup.
        /// </summary>
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
    #endregion
}

namespace Views
{
    internal class WagesTextConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter 成員

        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The bound value is never read; the wage period comes from Act.Instance, so the text
            // only changes when the binding is evaluated again.
            EnumWages wages = csl.p(Act.Instance);
            string key;
            switch (wages)
            {
                case EnumWages.Weekly:
                    key = StringTable.Get(43461);
                    break;
                case EnumWages.Monthly:
                    key = StringTable.Get(43435);
                    break;
                case EnumWages.Yearly:
                    key = StringTable.Get(43418);
                    break;
                default:
                    // Any other wage setting produces an empty key, which is still passed to
                    // ResourceLookup.
                    key = string.Empty;
                    break;
            }
            return ResourceLookup.p(CultureSource.p(), key);
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return value;
        }
    }
    #endregion
}

namespace Views
{
    internal class ProbabilityTextConverter : System.Windows.Data.IValueConverter
    {
        #region IValueConverter 成員

        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            Fmrte.Mvvm.ViewModels.Settings.WonderkidProbabilityViewModel viewModel = value as Fmrte.Mvvm.ViewModels.Settings.WonderkidProbabilityViewModel;
            // Null or any other type gives an empty string, not the input.
            if (viewModel == null)
            {
                return string.Empty;
            }

            // A label is built first, then two placeholders are filled in turn, each with a count
            // read from the view model and formatted by csn.p.
            string label = global::mv.p(StringTable.Get(43755), StringTable.Get(43743), ArrayTable.GetInt(1) != 0);
            sbyte count = csm.p(viewModel);
            string text = xw.p(label, StringTable.Get(43665), csn.p(ref count));
            // The same sbyte local is reused for the second count because csn.p takes it by
            // reference.
            count = cso.p(viewModel);
            text = xw.p(text, StringTable.Get(43633), csn.p(ref count));
            return text;
        }

        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
            => throw ExceptionFactory.p();
    }
        #endregion
}
