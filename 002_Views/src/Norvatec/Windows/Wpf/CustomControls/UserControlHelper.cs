using Views;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Norvatec.Windows.Wpf.CustomControls;

/// <summary>
///     Defines UserControl extensions.
/// </summary>
public static class UserControlHelper
{
	/// <summary>
	///     Gets the application's main window as a <see cref="GameHost" />.
	///     Returns null when the main window is not a <see cref="GameHost" />.
	/// </summary>
	/// <returns>The <see cref="GameHost" />.</returns>
	internal static GameHost? GetMainWindow(this UserControl u)
	{
		// The extended control is never read; the result is null when there is no MainWindow or it
		// is another window type.
		return Application.Current.MainWindow as GameHost;
	}

	/// <summary>
	///     Sets <paramref name="panel" />'s state if it is either <b>selected</b> or <b>not selected</b>.
	/// </summary>
	/// <param name="panel"> The panel to set the state on. </param>
	/// <param name="selected"> The state. </param>
	/// <param name="defaultColor"> Not used. </param>
	public static void SetPanelToSelectedState(Panel panel, bool selected,
		SolidColorBrush? defaultColor = null)
	{
		// A selected panel gets DisabledBrush and an unselected one EnabledBrush; defaultColor
		// never affects the result.
		if (selected)
		{
			// apply the selected background color.
			panel.Background = ThemeResources.DisabledBrush;
		}
		else
		{
			// apply the default background color.
			panel.Background = ThemeResources.EnabledBrush;
		}
	}
}
