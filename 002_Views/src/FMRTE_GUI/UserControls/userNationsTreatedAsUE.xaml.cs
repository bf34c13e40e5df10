/*
 * Edits one treated-as-UE entry, which points either to an agreement or to a single nation, as a
 * removable row inside a StackPanel. load wraps the pointer in a TreatedAsUEInfo, fills the type
 * combo, loads the matching list into the second combo and selects the stored ID. Choosing another
 * type refills the second combo with the other list. save writes the selected object back only
 * when its kind matches the chosen type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.DataManagment;
using System.Windows.Controls.Primitives;

namespace FMRTE_GUI.UserControls
{
    /// <summary>
    /// Interaction logic for userNationsTreatedAsUE.xaml
    /// </summary>
    internal partial class userNationsTreatedAsUE : UserControl
    {
        private TreatedAsUEInfo currentObj=null;
        
        public userNationsTreatedAsUE()
        {
            InitializeComponent();
            
        }

        private void fillTypeCombo()
        {
            comboType.Items.Clear();
            // Index 0 is the agreement type and index 1 the nation type. load, save and
            // comboType_SelectionChanged all depend on this order.
            comboType.Items.Add(mainFrm.getString("/MainWindow/Attributes/Nation/NationsTreatedAsUE/Type/Agreement/@Name"));
            comboType.Items.Add(mainFrm.getString("/MainWindow/Attributes/Nation/NationsTreatedAsUE/Type/Nation/@Name"));      
        
        }

        public void load(int ptr)
        {
            currentObj = new TreatedAsUEInfo(ptr);
            fillTypeCombo();
            if (currentObj.IsNation)
            {
                fillNations();
                // Setting the index fires comboType_SelectionChanged, which refills combo with the
                // same list. SelectedValue is therefore set only afterwards, because the refill
                // would otherwise drop it.
                comboType.SelectedIndex=1;
                combo.SelectedValue= currentObj.Nation.ID;
            }
            else  
            {
                fillAgreementCombo();
                comboType.SelectedIndex = 0;
                // An agreement entry may have no agreement, and then nothing is selected.
                if (currentObj.Agreement!=null)
                    combo.SelectedValue = currentObj.Agreement.ID;
            }            
        }

        private void fillNations()
        {
            // ItemsSource is cleared first because WPF throws when Items is changed while
            // ItemsSource is set.
            combo.ItemsSource = null;
            combo.Items.Clear();

            combo.ItemsSource = ObjectManager.Countries.OrderBy(c => c.Name).ToList();
            combo.DisplayMemberPath = "Name";
            // With SelectedValuePath set to ID, load can select an item by its stored ID without
            // holding the same object.
            combo.SelectedValuePath = "ID";         
        }

        private void fillAgreementCombo()
        {
            combo.ItemsSource = null;
            combo.Items.Clear();

            combo.ItemsSource = ObjectManager.Agreements.OrderBy(c => c.Name).ToList();
            combo.DisplayMemberPath = "Name";
            combo.SelectedValuePath = "ID";  
        }

        public void save()
        {
            if (combo.SelectedItem != null)
            {
                // The kind check keeps an agreement from being written while the nation type is
                // chosen, and the reverse. If neither branch matches, nothing is saved.
                if (comboType.SelectedIndex == 0 && combo.SelectedItem is Agreement)
                {
                  currentObj.Agreement=(Agreement)combo.SelectedItem;                    
                }
                else if (comboType.SelectedIndex == 1 && combo.SelectedItem is Nation)
                {
                    currentObj.Nation = (Nation)combo.SelectedItem;                        
                }
            }
        }

        private void btnRemoveMe_Click(object sender, RoutedEventArgs e)
        {
            if (this.Parent is System.Windows.Controls.StackPanel)
            {
             ((System.Windows.Controls.StackPanel)(this.Parent)).Children.Remove(this);   
            }
        }

        private void comboType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (comboType.SelectedIndex == 0)
                fillAgreementCombo();
            else if (comboType.SelectedIndex == 1)
                fillNations();
        }
    }
}
