using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Views
{
	public class LoginPage9 : UserControl, IComponentConnector
	{
		private bool _contentLoaded;

		public LoginPage9()
		{
			LoginHandlers.p(this);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "7.0.11.0")]
		public void InitializeComponent()
		{
			if (_contentLoaded)
			{
				return;
			}
			_contentLoaded = ArrayTable.GetInt(1) != 0;
			Uri resourceLocator = UriFactory.p(StringTable.Get(23884), UriKind.Relative);
			ComponentLoader.p(this, resourceLocator);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "7.0.11.0")]
		internal Delegate CreateEventDelegate(Type delegateType, string handler)
		{
			return DelegateFactory.p(delegateType, this, handler);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "7.0.11.0")]
		[EditorBrowsable(EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int connectionId, object o)
		{
			_contentLoaded = ArrayTable.GetInt(1) != 0;
		}
	}
}
