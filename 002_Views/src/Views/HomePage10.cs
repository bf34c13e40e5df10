using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Views
{
	public class HomePage10 : UserControl, IComponentConnector
	{
		private bool _contentLoaded;

		public HomePage10()
		{
			HomeHandlers.p(this);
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
			Uri resourceLocator = UriFactory.p(StringTable.Get(16909), UriKind.Relative);
			ComponentLoader.p(this, resourceLocator);
		}

		[DebuggerNonUserCode]
		[GeneratedCode("PresentationBuildTasks", "7.0.11.0")]
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object o)
		{
			_contentLoaded = ArrayTable.GetInt(1) != 0;
		}
	}
}
