/*
 * A user control that sets up its options panel when it is built: the panel gets a command from
 * CommandFactory2 and a mouse-button handler. The Abd view-model property reads and writes the
 * control's context through ContextReader and ContextWriter.
 */
using System;
using System.Windows.Controls;
using System.Windows.Input;

namespace Views;

internal partial class LeagueOptionsView : UserControl, global::Abd
{
	public LeagueOptionsView()
	{
		LeagueOptionsViewInitializer.p(this);
		CommandBinder.p(this.OptionsPanel, CommandFactory2.p(null, null));
		MouseBinder.p(this.OptionsPanel, new MouseButtonEventHandler(this.OnOptionsPanelMouseButton));
	}

	private void OnOptionsPanelMouseButton(object sender, MouseButtonEventArgs e)
	{
		// A null selection, or one that is not a BaseObject, is ignored, so
		// StaffDoubleClickHandler only ever gets a game object.
		if (OptionsPanel.SelectedItem is FMRTE_Framework.GameObjects.BaseObject gameObject)
		{
			StaffDoubleClickHandler.p(sender, gameObject);
		}
	}

	event EventHandler global::Abd.Loaded
	{
		add
		{
			throw ExceptionFactory.p();
		}
		remove
		{
			throw ExceptionFactory.p();
		}
	}

	object global::Abd.ViewModel2
	{
		get => ContextReader.p(this);
		set => ContextWriter.p(this, value);
	}
}
