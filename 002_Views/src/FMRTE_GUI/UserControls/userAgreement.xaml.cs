/*
 * Editor row for one agreement. load wraps a pointer in an AgreementInfo, lists every known
 * agreement sorted by name in the combo box and selects the current one by ID. save writes the
 * chosen agreement back, so load must run before save. The remove button detaches the row from a
 * StackPanel parent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using FMRTE_Framework.GameObjects;
using System.Windows.Threading;

namespace FMRTE_GUI.UserControls
{
    /// <summary>
    /// Interaction logic for userAgreement.xaml
    /// </summary>
    partial class userAgreement : UserControl
    {
        AgreementInfo currentA = null;

        public userAgreement()
        {
            InitializeComponent();
        }

        public void load(int ptr)
        {
            currentA = new AgreementInfo(ptr);
            fillCombos();

            combo.SelectedValue = currentA.Agreement.ID;
        }

        private void fillCombos()
        {
            // ItemsSource is cleared before Items.Clear because WPF forbids clearing Items while a
            // source is bound.
            combo.ItemsSource = null;
            combo.Items.Clear();
            combo.ItemsSource = FMRTE_Framework.DataManagment.ObjectManager.Agreements.OrderBy(c => c.Name).ToList();
            combo.DisplayMemberPath = "Name";
            combo.SelectedValuePath = "ID";
        }

        public void save()
        {
            try
            {
                // With no selection, the stored agreement is left unchanged.
                if (combo.SelectedItem != null)
                {
                    currentA.Agreement = (FMRTE_Framework.GameObjects.Agreement)combo.SelectedItem;
                }
            }
            catch (Exception ex)
            {
                // The message box is queued asynchronously on the application dispatcher, so the
                // error is logged below without waiting for the box to close.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal,
                    new DispatcherOperationCallback(delegate
                    {
                        System.Windows.MessageBox.Show("Egy meghívott nem játékos lett visszaadva. A probléma menthető!", "Orvel Testing", MessageBoxButton.OK, MessageBoxImage.Hand);
                        return null;
                    }), null);

                mainFrm.createErrorLog(ex);
            }
        }

        private void btnRemoveMe_Click(object sender, RoutedEventArgs e)
        {
            if (this.Parent is StackPanel)
                (this.Parent as StackPanel).Children.Remove(this);
        }
    }
}
