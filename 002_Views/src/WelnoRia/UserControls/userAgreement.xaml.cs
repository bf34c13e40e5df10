/*
 * Lets the user pick the agreement for one record from a combo box and write the choice back. load
 * builds an AgreementInfo from ptr, fills the combo with all agreements sorted by name and
 * preselects the current one by ID. save then assigns the selected Agreement to that record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using ZalsaTia.DataManagment;
using ZalsaTia.GameObjects;

namespace WelnoRia.UserControls
{
    /// <summary>
    /// Interaction logic for userAgreement.xaml
    /// </summary>
    public partial class userAgreement : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Set by load; save dereferences it when an item is selected, so load must run first.
        /// </summary>
        ZalsaTia.GameObjects.AgreementInfo currentA = null;

        public userAgreement()
        {
            InitializeComponent();
        }

        public void load(int ptr)
        {
            currentA = new ZalsaTia.GameObjects.AgreementInfo(ptr);
            fillCombos();
            combo.SelectedValue = currentA.Agreement.ID;
        }

        private void fillCombos()
        {
            // ItemsSource is cleared first because WPF does not allow Items.Clear while a source
            // is bound.
            combo.ItemsSource = null;
            combo.Items.Clear();
            combo.ItemsSource = (ObjectManager.Agreements.OrderBy(c => c.Name)).ToList();
            combo.DisplayMemberPath = "Name";
            // SelectedValuePath "ID" is what lets load preselect the entry through Agreement.ID.
            combo.SelectedValuePath = "ID";
        }

        public void save()
        {
            try
            {
                // With nothing selected, the record keeps its current agreement.
                if (combo.SelectedItem != null)
                    currentA.Agreement = (Agreement)combo.SelectedItem;
            }
            catch (Exception error)
            {
                System.Windows.Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Normal, (DispatcherOperationCallback)delegate
                {
                    System.Windows.MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in NORVATEC folder to support@toolvendor.example", "ERROR", MessageBoxButton.OK, MessageBoxImage.Error);
                    return null;
                }, null);
                mainFrm.createErrorLog(error);
            }
        }

        /// <summary>
        /// Removes this control only when its parent is a StackPanel; in any other container the
        /// click does nothing.
        /// </summary>
        private void btnRemoveMe_Click(object sender, RoutedEventArgs e)
        {
            if (this.Parent is System.Windows.Controls.StackPanel)
            {
                (this.Parent as System.Windows.Controls.StackPanel).Children.Remove(this);
            }

        }
    }
}
