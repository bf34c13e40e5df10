/*
 * A user control whose context is set, when it is built, to what cil makes from the two flags; the
 * Abd view-model property reads and writes that context.
 */
using System;
using System.Windows.Controls;

namespace Views;

internal partial class ScheduleView : UserControl, global::Abd
{
	public ScheduleView(bool firstOption, bool secondOption)
	{
		ScheduleViewInitializer.p(this);
		ContextWriter.p(this, cil.p(firstOption, secondOption));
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
