/*
 * Shows a player's name in one of two labels and toggles which one is visible; setting the name
 * writes it to both, so switching needs no copying.
 */
using System.Windows;
using System.Windows.Controls;

namespace Views;

internal partial class PlayerView : UserControl
{
	public PlayerView()
	{
		InitializeComponent();
		// Starts with only the name label shown.
		IsDetailVisible = false;
	}

	public bool IsDetailVisible
	{
		set
		{
			if (!value)
			{
				DetailLabel.Visibility = Visibility.Collapsed;
				NameLabel.Visibility = Visibility.Visible;
			}
			else
			{
				DetailLabel.Visibility = Visibility.Visible;
				NameLabel.Visibility = Visibility.Collapsed;
			}
		}
	}

	public string PlayerName
	{
		get
		{
			return (string)NameLabel.Content;
		}
		set
		{
			DetailLabel.Content = value;
			NameLabel.Content = value;
		}
	}
}
