/*
 * Sets up a WPF window whose data grid has one hand-made combo-box column. The column's selected
 * item is bound to each row's "Selection" property. The button handler builds MiniItem rows, which
 * carry an internal name, a display name and a separator flag.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;

namespace Mini_FMRTE
{
    /// <summary>
    /// Interaction logic for Wizzard.xaml
    /// </summary>
    public partial class Wizzard : Window
    {

        List<ComboBox> _combos = new List<ComboBox>();

        public Wizzard()
        {
            this.InitializeComponent();

            
            DataGridComboBoxColumn dgcbo = new DataGridComboBoxColumn();
            dgcbo.Header = "Combo";
            // Each row object is bound through its own "Selection" property path.
            dgcbo.SelectedItemBinding = new Binding("Selection");

            dg1.Columns.Add(dgcbo);
            // With auto-generation off, only the manually added combo column is shown.
            dg1.AutoGenerateColumns = false;
            
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            ComboBox cb1 = new ComboBox();
            var aaa = cb1.Items;
            var mi1 = new MiniItem();
            mi1.InternalName = "item1";
            mi1.Name = "Item 1";
            aaa.Add(mi1);

            var bbb = dg1.Items;
            mi1 = new MiniItem();
            mi1.InternalName = "item1";
            mi1.Name = "Item 1";
            // Adding to Items directly works only while the grid has no ItemsSource. With one set,
            // WPF throws InvalidOperationException.
            var aa = bbb.Add(mi1);
        }
    }

    /// <summary>
    /// Plain data holder for one combo or grid entry.
    /// </summary>
    public class MiniItem
    {
        public MiniItem()
        { }
        
        string _internalName, _name;
        bool _separator;
        

        public string InternalName
        {
          get { return _internalName; }
          set { _internalName = value; }
        }

        public string Name
        {
          get { return _name; }
          set { _name = value; }
        }
      
        public bool Separator
        {
            get { return _separator; }
            set { _separator = value; }
        }
    }
}
