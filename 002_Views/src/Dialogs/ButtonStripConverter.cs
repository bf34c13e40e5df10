/*
 * Builds a horizontal strip of icon buttons from a five-item multi-binding array. Items 0 to 3 are
 * unboxed as bool and item 4 as byte, and each true or non-zero item adds one button in a fixed
 * order: edit, three rule buttons, then delete. Every button gets the same size and margin, text
 * and tooltip from MainWindow3, and a Style looked up in application resources.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
namespace Dialogs
{
	[ValueConversion(typeof(object[]), typeof(ContentPresenter))]
	public sealed class ButtonStripConverter : IMultiValueConverter
	{
		public object Convert(object[] value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			StackPanel stackPanel = new StackPanel();
			stackPanel.Orientation = Orientation.Horizontal;
			StackPanel stackPanel2 = stackPanel;
			stackPanel2.Margin = new Thickness(0.0);
			// Shared button width (25) and height (18); changing them resizes every button in the
			// strip.
			int num = 25;
			int num2 = 18;
			stackPanel2.VerticalAlignment = VerticalAlignment.Stretch;
			stackPanel2.HorizontalAlignment = HorizontalAlignment.Stretch;
			// A null or non-bool item throws when unboxed, and an array shorter than five throws
			// IndexOutOfRangeException.
			bool flag = (bool)value[0];
			if (flag)
			{
				// TryFindResource returns null for a missing key, so the as-cast leaves Style null
				// and the button keeps its default look instead of failing.
				stackPanel2.Children.Add(new Button
				{
					Content = MainWindow3.GetStringOrDefault("\ue76c", ResourceStrings.dod(251790806)),
					Height = (double)num2,
					Width = (double)num,
					ToolTip = MainWindow3.getString("PopupEditButton"),
					Style = (Application.Current.TryFindResource("uo_qZXW4J52PQTXSVHW2RUQARRBECM98GW3RNW6SG6GUALYXUJSG7PBEFMCAVHW2RUQ9F7HE2YYHEBD8F32VEJFC2AE5MBJ8XFUEAXERN10_e") as Style),
					Margin = new Thickness(0.0, 0.0, 2.0, 0.0)
				});
			}
			flag = (bool)value[1];
			if (flag)
			{
				stackPanel2.Children.Add(new Button
				{
					Content = MainWindow3.GetStringOrDefault("\uf622", ResourceStrings.dod(251790336)),
					Height = (double)num2,
					Width = (double)num,
					ToolTip = MainWindow3.getString("PopupIPRuleButton"),
					Style = (Application.Current.TryFindResource("uo_qZMFUS4911CPK9M4FYSV226YJZ9DGKR261MR7LTX9SNN09M6Y26FSWBCR61MR7LTXPF6X06SJ5Y46YRZX219EW635FRQ63FFMDCB0ZF1D1_e") as Style),
					Margin = new Thickness(0.0, 0.0, 2.0, 0.0)
				});
			}
			flag = (bool)value[2];
			if (flag)
			{
				stackPanel2.Children.Add(new Button
				{
					Content = MainWindow3.GetStringOrDefault("\ue9e5", ResourceStrings.dod(251853677)),
					Height = (double)num2,
					Width = (double)num,
					ToolTip = MainWindow3.getString("PopupIPRuleButton2"),
					Style = (Application.Current.TryFindResource("uo_qZMFUS4911CPK9M4FYSV226YJZ9DGKR261MR7LTX9SNNAFD9AC9TVVEC4FYSV226YG78X1H9XFT0WT9XW4W2ZW0MDQ34VK85R000D02F01_e") as Style),
					Margin = new Thickness(0.0, 0.0, 2.0, 0.0)
				});
			}
			// Uses the same style key as the previous button, so the two buttons differ only in
			// content and tooltip.
			flag = (bool)value[3];
			if (flag)
			{
				stackPanel2.Children.Add(new Button
				{
					Content = MainWindow3.GetStringOrDefault("\ue9e7", ResourceStrings.dod(251853789)),
					Height = (double)num2,
					Width = (double)num,
					ToolTip = MainWindow3.getString("PopupIPRuleButton3"),
					Style = (Application.Current.TryFindResource("uo_qZMFUS4911CPK9M4FYSV226YJZ9DGKR261MR7LTX9SNNAFD9AC9TVVEC4FYSV226YG78X1H9XFT0WT9XW4W2ZW0MDQ34VK85R000D02F01_e") as Style),
					Margin = new Thickness(0.0, 0.0, 2.0, 0.0)
				});
			}
			// Item 4 must be a boxed byte rather than a bool; any non-zero value, such as 1 or
			// 255, shows the delete button.
			flag = (byte)value[4] > 0;
			if (flag)
			{
				stackPanel2.Children.Add(new Button
				{
					Content = MainWindow3.GetStringOrDefault("\ue8b5", ResourceStrings.dod(251853360)),
					Height = (double)num2,
					Width = (double)num,
					ToolTip = MainWindow3.getString("PopupDelButton"),
					Style = (Application.Current.TryFindResource("dev_qZ9T1RGRKNPYN2GGNZG32STBECSHRMBG9HV5FTA8CTTJYRGYC3UNUNBUC") as Style),
					Margin = new Thickness(0.0, 0.0, 2.0, 0.0)
				});
			}
			// A new panel is built on every call, and it is returned with no children when no flag
			// is set.
			return stackPanel2;
		}

		/// <summary>
		/// The strip cannot be mapped back to flags, so bindings using this converter must be
		/// one-way.
		/// </summary>
		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
