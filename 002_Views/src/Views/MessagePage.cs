using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using Xceed.Wpf.Toolkit;

namespace Views
{
	public class MessagePage : UserControl, IComponentConnector
	{
		internal global::System.Windows.Controls.TextBlock txtMessage;

		internal MaskedTextBox MaskedInput;

		private bool _contentLoaded;

		public MessagePage()
		{
			MessageHandlers.p(this);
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
			Uri resourceLocator = UriFactory.p(StringTable.Get(17291), UriKind.Relative);
			ComponentLoader.p(this, resourceLocator);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "7.0.11.0")]
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		void IComponentConnector.Connect(int connectionId, object target)
		{
			switch (connectionId)
			{
			case 1:
				_contentLoaded = ArrayTable.GetInt(1) != 0;
				break;
			case 2:
				txtMessage = (global::System.Windows.Controls.TextBlock)target;
				break;
			case 3:
				MaskedInput = (MaskedTextBox)target;
				break;
			}
		}
	}
}
