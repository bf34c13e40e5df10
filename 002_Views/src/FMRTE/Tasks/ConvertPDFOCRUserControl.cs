/*
 * WPF control for the PDF OCR task's settings: the setting object is stored as the control's
 * DataContext, so the XAML bindings work directly on it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace FMRTE.Tasks
{
    /// <summary>
    /// Interaction logic for ConvertPDFOCRUserControl.xaml
    /// </summary>
    internal partial class ConvertPDFOCRUserControl : System.Windows.Controls.UserControl, ITaskSettingControl
    {
        public ConvertPDFOCRUserControl()
        {
            InitializeComponent();
        }

        public event EventHandler TaskSettingChanged;

        public object TaskSetting
        {
            get => DataContext;
            // Assigning a new object replaces the DataContext and rebinds the XAML to it.
            set => DataContext = value;
        }
    }
}
