using System.Windows.Media;

namespace Norvatec.Windows.Strategies.BaseObjectTabs
{
	/// <summary>
	/// Represents the colors for a header.
	/// </summary>
	public class FmrteHeaderColor
	{
		/// <summary>
		/// Gets or sets the background color.
		/// </summary>
		public SolidColorBrush Background { get; set; }
		/// <summary>
		/// Gets or sets the foreground color.
		/// </summary>
		public SolidColorBrush Foreground { get; set; }
		/// <summary>
		/// Gets or sets the outline color.
		/// </summary>
		public SolidColorBrush Outline { get; set; }
	}
}
