/*
 * WPF control for the Word OCR task's settings: TaskSetting reads and writes the DataContext, so
 * whatever object callers assign becomes the XAML binding source.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace FMRTE.Tasks
{
    /// <summary>
    /// Interaction logic for ConvertWordOCRUserControl.xaml
    /// </summary>
    internal partial class ConvertWordOCRUserControl : System.Windows.Controls.UserControl, ITaskSettingControl
    {
        public ConvertWordOCRUserControl()
        {
            InitializeComponent();
        }

        public event EventHandler TaskSettingChanged;

        public object TaskSetting
        {
            // If nothing was assigned, this returns the DataContext inherited from a parent
            // element.
            get => DataContext;
            set => DataContext = value;
        }
    }
}
