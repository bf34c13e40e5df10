using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Baml2006;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media.Animation;
using System.Windows.Media.Media3D;
using System.Windows.Media.TextFormatting;
using System.Windows.Shell;
using System.Xaml;

namespace a;

public class Aed : UserControl, global::IView, global::System.Windows.Markup.IComponentConnector
{
	private bool contentLoaded;

 public Aed()
	{
		this.InitializeComponent();
	}

	/// <summary>InitializeComponent</summary>
	[DebuggerNonUserCode]
	[GeneratedCode("PresentationBuildTasks", "6.0.8.0")]
	public void InitializeComponent()
	{
		if (this.contentLoaded)
		{
			return;
		}
		this.contentLoaded = true;
		global::System.Uri resourceLocator = new System.Uri("/Fmrte.Wpf.EditorUi;component/license/lgenerator.xaml", global::System.UriKind.Relative);
		global::System.Windows.Application.LoadComponent(this, resourceLocator);
	}

	[DebuggerNonUserCode]
	[GeneratedCode("PresentationBuildTasks", "6.0.8.0")]
	internal global::System.Delegate CreateDelegate(global::System.Type delegateType, global::System.String handler)
	{
		return global::System.Delegate.CreateDelegate(delegateType, this, handler);
	}

	[global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
	[global::System.Diagnostics.DebuggerNonUserCode]
	[global::System.CodeDom.Compiler.GeneratedCode("PresentationBuildTasks", "6.0.8.0")]
	void global::System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
	{
		this.contentLoaded = true;
	}

 event global::System.EventHandler global::IView.Closed
	{
		add
		{
		}
		remove
		{
		}
	}

 object global::IView.ViewModel
	{
		get
		{
			return this.DataContext;
		}
		set
		{
			this.DataContext = value;
		}
	}
}
