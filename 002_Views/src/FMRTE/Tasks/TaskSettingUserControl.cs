/*
 * General task settings control: the setting object passed in through TaskSetting becomes the
 * DataContext that the XAML binds to.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace FMRTE.Tasks
{
    /// <summary>
    /// Interaction logic for TaskSettingUserControl.xaml
    /// </summary>
    internal partial class TaskSettingUserControl : System.Windows.Controls.UserControl, ITaskSettingControl
    {
        public TaskSettingUserControl()
        {
            InitializeComponent();
        }

        public event EventHandler TaskSettingChanged;

        public object TaskSetting
        {
            get => DataContext;
            // Replacing the DataContext rebinds every binding in this control that inherits it.
            set => DataContext = value;
        }
    }
}
