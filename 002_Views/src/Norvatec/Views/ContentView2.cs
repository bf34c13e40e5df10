using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Norvatec.Views
{
    internal class ContentView2 : UserControl, IView, IComponentConnector
    {
        private bool _contentLoaded;

        public ContentView2()
        {
            InitializeComponent();
        }

        event EventHandler IView.Closed
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "6.0.8.0")]
        public void InitializeComponent()
        {
            if (_contentLoaded) return;

            _contentLoaded = true;
            var resourceLocater = new Uri("/DotNetProjects.Wpf.Extended.Toolkit;component/controls/" +
                                          "timepickerrotatetextbox.xaml", UriKind.RelativeOrAbsolute);
            Application.LoadComponent(this, resourceLocater);
        }

        [DebuggerNonUserCode]
        [GeneratedCode("PresentationBuildTasks", "6.0.8.0")]
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            _contentLoaded = true;
        }

        object IView.ViewModel
        {
            get => DataContext;
            set => DataContext = value;
        }
    }
}
