using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Views
{
    /// <summary>
    /// Login.xaml 的交互逻辑
    /// </summary>
    public class AboutPage : UserControl, IPage, IComponentConnector
    {
        private bool contentLoaded;

        object IPage.Context
        {
            get => DataContext;
            set => DataContext = value;
        }

        public AboutPage()
        {
            InitializeComponent();
        }

        [GeneratedCode("PresentationBuildTasks", "7.0.11.0")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DebuggerNonUserCode]
        void IComponentConnector.Connect(int connectionId, object target)
        {
            contentLoaded = true;
        }

        [GeneratedCode("PresentationBuildTasks", "7.0.11.0")]
        [DebuggerNonUserCode]
        public void InitializeComponent()
        {
            if (contentLoaded)
            {
                return;
            }
            contentLoaded = true;
            Uri resourceLocator = new Uri("/Norvatec;component/views/pages/system/login.xaml", UriKind.Relative);
            Application.LoadComponent(this, resourceLocator);
        }

        event EventHandler IPage.ContextChanged
        {
            add
            {
                throw new NotSupportedException();
            }
            remove
            {
                throw new NotSupportedException();
            }
        }
    }
}
