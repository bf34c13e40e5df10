/*
 * Code-behind for a test case template control whose IView view model is its DataContext; Closed
 * handlers are ignored.
 */
#pragma warning disable CS8981

using System;
using System.Windows.Controls;

namespace FMRTE.Views.RunTests;

public partial class CustomTestCaseTemplate : UserControl, IView
{
    public CustomTestCaseTemplate()
    {
        InitializeComponent();
    }

    event EventHandler IView.Closed
    {
        add { }
        remove { }
    }

    object IView.ViewModel
    {
        get => DataContext;
        set => DataContext = value;
    }
}
