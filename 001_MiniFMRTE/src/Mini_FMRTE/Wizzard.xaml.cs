/*
 * Sets up gridPlayer with one hand-built combo-box column and adds a MiniItem row on each button
 * click. The column's dropdown lists the strings in names and binds its selection to each row's
 * Name property. So the click handler both appends the row and records that row's Name in names.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Mini_FMRTE
{
    public partial class Wizzard : Window
    {
        List<ComboBox> list = new List<ComboBox>();
        ObservableCollection<string> names = new ObservableCollection<string>();

        public Wizzard()
        {
            InitializeComponent();

            // names is an ObservableCollection, so names added later show up in this column's
            // dropdown without rebuilding the column.
            gridPlayer.Columns.Add(new DataGridComboBoxColumn() { Header = "1", SelectedItemBinding = new Binding("Name"), ItemsSource = names });
            gridPlayer.AutoGenerateColumns = false;
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            ComboBox c = new ComboBox();

            c.Items.Add(new MiniItem() { Name = "TEste", InternalName = "Falseasdas" });

            MiniItem item = new MiniItem() { Name = "TEste", InternalName = "Falseasdas" };
            // Every click creates a row with the same Name, so this check keeps names holding each
            // value once.
            if (!names.Contains(item.Name))
                names.Add(item.Name);
            gridPlayer.Items.Add(item);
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
