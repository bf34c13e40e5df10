/*
 * Sets up a DataGrid with one drop-down column built in code, whose header and binding path come
 * from ResourceStrings.dod; each Add click appends a GridItem, named and passed to bwn from the
 * same table.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace Dialogs
{
    public sealed partial class ItemGridWindow : Window
    {
        private readonly List<ComboBox> comboBoxes = new List<ComboBox>();
        private readonly ObservableCollection<string> comboItems = new ObservableCollection<string>();

        public ItemGridWindow()
        {
            InitializeComponent();
            this.ItemsGrid.Columns.Add(new DataGridComboBoxColumn
            {
                Header             = ResourceStrings.dod( 251863628U ),
                ItemsSource        = this.comboItems,
                SelectedItemBinding = new Binding( ResourceStrings.dod( 251874221U ) )
            } );
            // Turning auto-generation off keeps the grid from adding extra columns for GridItem's
            // own properties.
            this.ItemsGrid.AutoGenerateColumns = false;
        }

        private void AddButton_Click( object sender, RoutedEventArgs e )
        {
            var combo = new ComboBox();
            var comboItem = new GridItem { Name = ResourceStrings.dod( 251848433U ) };
            comboItem.bwn( ResourceStrings.dod( 251848445U ) );
            combo.Items.Add( comboItem );
            if ( !this.comboItems.Contains( comboItem.Name ) )
                this.comboItems.Add( comboItem.Name );

            // Items go straight into ItemsGrid.Items, so the grid owns its rows and no ItemsSource
            // may be set.
            var gridItem = new GridItem { Name = ResourceStrings.dod( 251848433U ) };
            gridItem.bwn( ResourceStrings.dod( 251848445U ) );
            this.ItemsGrid.Items.Add( gridItem );
        }
    }
}
