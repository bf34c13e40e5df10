/*
 * Edits one season's European coefficient held at a memory pointer. load wraps the pointer in an
 * EuroCoefficient, labels the season from the in-game year and the entry's position in the list,
 * and binds the text box to Coefficient. save passes the control to Common.SaveFields and reports
 * failures.
 */
using FMRTE_Framework.GameObjects;

using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Windows.Threading;

namespace FMRTE_GUI.UserControls
{
    /// <summary>
    /// Interaction logic for userEuroCoefficient.xaml
    /// </summary>
    internal partial class userEuroCoefficient : System.Windows.Controls.UserControl
    {
        private FMRTE_Framework.GameObjects.EuroCoefficient coefficient = null;

        public userEuroCoefficient()
        {
            InitializeComponent();
        }

        public void load(int ptr, int listIndex, int total)
        {
            coefficient = new FMRTE_Framework.GameObjects.EuroCoefficient((uint)ptr);
            int year;
            // Later list entries are later seasons: with in-game year 2024 and total 5, listIndex
            // 0 gives 2020 (label 2019-2020) and listIndex 4 gives 2024 (label 2023-2024).
            year = Global.IngameDate.Year - (total - listIndex) + 1;
            lblSeasson.Content = mainFrm.getString("euroseasson") + " " + (year - 1) + "-" + year;
            txtValue.DataContext = coefficient;
            // With the Explicit trigger, typing does not change Coefficient until UpdateSource is
            // called on this binding.
            txtValue.SetBinding(System.Windows.Controls.TextBox.TextProperty, new Binding("Coefficient")
            { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
        }

        public void save()
        {
            try
            {
                FMRTE_Framework.Converters.Common.SaveFields(0, this);
            }
            catch (Exception ex)
            {
                Application.Current.Dispatcher.BeginInvoke(
                   DispatcherPriority.Normal, new DispatcherOperationCallback(delegate
                   {
                       MessageBox.Show(@"Esta coeficiente não pode ser salvo", @"Erro!", MessageBoxButton.OK, MessageBoxImage.Error);
                       return null;
                   }), null);

                mainFrm.createErrorLog(ex);

            }
        }


        private void btnRemoveMe_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Removal only works when the direct parent is a StackPanel; otherwise the click does
            // nothing.
            bool isParent = this.Parent is System.Windows.Controls.StackPanel;
            if (isParent)
                (this.Parent as System.Windows.Controls.StackPanel).Children.Remove(this);
        }
    }
}
