using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Mini_FMRTE
{
    public partial class Wizzard : Window
    {
        List<ComboBox> list = new List<ComboBox>();

        public Wizzard()
        {
            InitializeComponent();

            // The column's selected value binds to each row's Name property.
            gridPlayer.Columns.Add(new DataGridComboBoxColumn() { Header = "1", SelectedItemBinding = new Binding("Name") });
            // Only the column added above is shown; MiniItem's properties get no generated
            // columns.
            gridPlayer.AutoGenerateColumns = false;
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            ComboBox c = new ComboBox();

            c.Items.Add(new MiniItem() { Name = "TEste", InternalName = "Falseasdas" });

            // Rows are added straight to Items, which works only while ItemsSource is unset.
            gridPlayer.Items.Add(new MiniItem() { Name = "TEste", InternalName = "Falseasdas" });
        }
    }

    public class MiniItem
    {
        string _internalName;
        string _Name;
        bool _Separator;


        public string InternalName
        {
            get { return _internalName; }
            set { _internalName = value; }
        }
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        public bool Separator
        {
            get { return _Separator; }
            set { _Separator = value; }
        }
    }
}
