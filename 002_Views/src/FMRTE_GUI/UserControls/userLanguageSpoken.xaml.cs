/*
 * Edits one language entry of a person, stored at a memory address, as a removable row inside a
 * StackPanel. load builds a LanguageSpoken for the address, selects the entry whose language has
 * the same memory address, and shows the numeric value. save writes the chosen language and the
 * parsed value back, so load must run before save.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.DataManagment;

namespace FMRTE_GUI.UserControls
{
    /// <summary>
    /// Interaction logic for userLanguageSpoken.xaml
    /// </summary>
    internal partial class userLanguageSpoken : UserControl
    {
        public LanguageSpoken currentLanguage;

        public userLanguageSpoken()
        {
            InitializeComponent();
            cmbLanguage.Items.Clear();
        }

        public void load(int address)
        {
            // The list is filled only on the first load, so later loads on the same control reuse
            // it.
            if (cmbLanguage.Items.Count == 0)
                fillCombo();

            currentLanguage = new LanguageSpoken((uint)address);

            for (int i = 0; i < cmbLanguage.Items.Count; i++)
            {
                // Items are matched by MemoryAddress, not by reference. If nothing matches, the
                // previous selection stays.
                if (((Language)cmbLanguage.Items[i]).MemoryAddress == currentLanguage.Language.MemoryAddress)
                {
                    cmbLanguage.SelectedIndex = i;
                    break;
                }
            }

            txtValue.Text = "" + currentLanguage.Value;
        }

        public void save()
        {

            if (cmbLanguage.SelectedItem != null && cmbLanguage.SelectedItem is Language)
            {
                currentLanguage.Language = (Language)cmbLanguage.SelectedItem;
                byte val;
                // Text that is not a whole number from 0 to 255, such as 300 or an empty box,
                // leaves Value unchanged, but the language is still written.
                if (byte.TryParse(txtValue.Text, out val))
                    currentLanguage.Value = val;
            }
        }

        private void fillCombo()
        {
            foreach (Language l in ObjectManager.Languages)
                cmbLanguage.Items.Add(l);
        }

        private void btnRemoveMe_Click(object sender, RoutedEventArgs e)
        {
            if (this.Parent is System.Windows.Controls.StackPanel)
            {
                ((System.Windows.Controls.StackPanel)(this.Parent)).Children.Remove(this);
            }
        }

        private void cmbType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
    }
}
