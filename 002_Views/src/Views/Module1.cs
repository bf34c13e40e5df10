/*
 * Shows WPF message boxes for IMessageBoxService, running each request on the application's
 * dispatcher thread when one exists and otherwise on the caller's thread. ShowMessage and
 * ShowWithCallback both go through ShowOnUiThread. It packs the arguments into a DispatchState,
 * whose RunShow wraps ShowMessageBox in logging error handling. ShowMessageBox maps the button set
 * through GetButtons, shows the box, and reduces the answer to a yes-or-no MessageBoxAnswer that
 * is passed to the optional callback. Commands2 is a separate immutable holder of three values
 * with combined hashing and formatted text.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Threading;

namespace Views
{
	/// <summary>
	/// Read-only holder of three values of any types, each set once in the constructor and exposed
	/// through a getter.
	/// </summary>
	[DebuggerDisplay("\\{ Reputation = {Reputation}, TestCommand1 = {TestCommand1}, TestCommand2 = {TestCommand2} }", Type = "<Anonymous Type>")]
	internal sealed class Commands2<TReputation, TTestCommand1, TTestCommand2>
	{
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly TReputation reputation;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly TTestCommand1 testCommand1;

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		private readonly TTestCommand2 testCommand2;

		public TReputation Reputation
		{
			get
			{
				return reputation;
			}
		}

		public TTestCommand1 TestCommand1
		{
			get
			{
				return testCommand1;
			}
		}

		public TTestCommand2 TestCommand2
		{
			get
			{
				return testCommand2;
			}
		}

		[DebuggerHidden]
		public Commands2(TReputation Reputation, TTestCommand1 TestCommand1, TTestCommand2 TestCommand2)
		{
			reputation = Reputation;
			testCommand1 = TestCommand1;
			testCommand2 = TestCommand2;
		}

		[DebuggerHidden]
		public override int GetHashCode()
		{
			// Starts with GetInt(2) times GetInt(3), then for each field in order multiplies the
			// running value by GetInt(3) and adds that field's default-comparer hash. A null field
			// adds 0, so both field order and each value affect the result.
			return ((ArrayTable.GetInt(2) * ArrayTable.GetInt(3) + EqualityComparer<TReputation>.Default.GetHashCode(reputation)) * ArrayTable.GetInt(3) + EqualityComparer<TTestCommand1>.Default.GetHashCode(testCommand1)) * ArrayTable.GetInt(3) + EqualityComparer<TTestCommand2>.Default.GetHashCode(testCommand2);
		}

		[DebuggerHidden]
		public override string ToString()
		{
			string format = StringTable.Get(11421);
			object[] args = new object[3];
			// Null fields stay null in the argument array, and string.Format renders them as empty
			// text.
			args[0] = reputation != null ? reputation.ToString() : null;
			args[1] = testCommand1 != null ? testCommand1.ToString() : null;
			args[2] = testCommand2 != null ? testCommand2.ToString() : null;
			return string.Format(null, format, args);
		}
	}

	internal sealed class MessageDialog : DetailsPage3, IMessageBoxService
	{
		private sealed class DispatchState
		{
			public MessageDialog Owner;

			public string Caption;

			public string Text;

			public MessageBoxButtonSet Options;

			public Action<MessageBoxAnswer> Callback;

			public Func<object> Work;

			public DispatchState()
			{
			}

			/// <summary>
			/// An exception from the dialog, or from the callback it invokes, is logged with the
			/// caption and text and becomes a null result rather than being rethrown.
			/// </summary>
			internal object RunShow()
			{
				object result = null;
				try
				{
					result = Owner.ShowMessageBox(Caption, Text, Options, Callback);
				}
				catch (Exception ex)
				{
					Norvatec.Framework.Logging.IFmrteLogger logger = Norvatec.Framework.Logging.Log.Logger;
					object[] args = new object[2];
					args[0] = Caption;
					args[1] = Text;
					logger.Error(ex, StringTable.Get(11777), args);
					result = null;
				}
				return result;
			}

			/// <summary>
			/// The dispatcher argument is ignored, since ShowOnUiThread passes null.
			/// </summary>
			internal object OnDispatched(object argument)
			{
				return Work();
			}
		}

		public void ShowMessage(string caption, string message, string icon, MessageBoxButtonSet options)
		{
			ShowOnUiThread(caption, message, options, null);
		}

		public void ShowWithCallback(string caption, string message, string icon, string primaryButtonText, string secondaryButtonText, MessageBoxButtonSet options, Action<MessageBoxAnswer> callback)
		{
			ShowOnUiThread(caption, message, options, callback);
		}

		private void ShowOnUiThread(string caption, string message, MessageBoxButtonSet options = MessageBoxButtonSet.OkCancel, Action<MessageBoxAnswer> callback = null)
		{
			DispatchState state = new DispatchState();
			state.Owner = this;
			state.Caption = caption;
			state.Text = message;
			state.Options = options;
			state.Callback = callback;
			// Work must be set before dispatch because both OnDispatched and the fallback path
			// call it.
			state.Work = new Func<object>(state.RunShow);
			Application application = Application.Current;
			Dispatcher dispatcher = application != null ? application.Dispatcher : null;
			if (dispatcher != null)
			{
				// Invoke is synchronous, so the caller waits until the box closes and the callback
				// has run. The returned answer is discarded.
				Application.Current.Dispatcher.Invoke(DispatcherPriority.Normal, new DispatcherOperationCallback(state.OnDispatched), null);
				return;
			}
			// With no current Application or dispatcher, the box is shown on the calling thread.
			state.Work();
		}

		private object ShowMessageBox(string caption, string message, MessageBoxButtonSet options, Action<MessageBoxAnswer> callback)
		{
			MessageBoxResult result;
			MessageBoxAnswer outcome;
			string title = caption;
			result = MessageBox.Show(message, title, GetButtons(options), MessageBoxImage.Information, MessageBoxResult.Yes);
			MessageBoxAnswer response = new MessageBoxAnswer();
			response.IsChecked = false;
			// Only OK or Yes count as true. For example, No or Cancel both give Result false.
			response.Result = result == MessageBoxResult.OK || result == MessageBoxResult.Yes;
			outcome = response;
			// The callback runs inside RunShow's try block, so an exception it throws is logged
			// there.
			if (callback != null)
			{
				callback(outcome);
			}
			return outcome;
		}

		private MessageBoxButton GetButtons(MessageBoxButtonSet options)
		{
			// Question gets Yes/No buttons like YesNo, and any value not listed falls through to a
			// single OK button.
			switch (options)
			{
			case MessageBoxButtonSet.YesNo:
			case MessageBoxButtonSet.Question:
				return MessageBoxButton.YesNo;
			case MessageBoxButtonSet.OkCancel:
				return MessageBoxButton.OKCancel;
			case MessageBoxButtonSet.Ok:
				return MessageBoxButton.OK;
			}
			return MessageBoxButton.OK;
		}

		public MessageDialog()
		{
		}
	}
}
