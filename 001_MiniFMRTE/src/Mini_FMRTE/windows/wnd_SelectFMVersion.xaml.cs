/*
 * Dialog for choosing a game version. init resets the WSM flag and fills cmbVersions from
 * FullGameVersions. Each selection change copies the chosen value into the public version field,
 * and OK or Cancel set DialogResult, which closes the dialog. Callers read version once ShowDialog
 * returns true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using Mini_FMRTE.windows;

using FMRTE_Framework;
using FMRTE_Framework.Offsets;

namespace Mini_FMRTE.windows
{
    /// <summary>
    /// Interaction logic for wnd_SelectFMVersion.xaml
    /// </summary>
    public partial class wnd_SelectFMVersion : Window
    {
        /// <summary>
        /// Holds the last valid selection and keeps the enum's default value until the user picks
        /// an entry.
        /// </summary>
        public FullGameVersions version;
        private bool isWSM = false;

        public wnd_SelectFMVersion()
        {
            InitializeComponent();
        }


        public void init()
        {
            // The flag is reset before filling, so a value set earlier through IsWSM is
            // overwritten and the list is built with isWSM false.
            isWSM = false;
            fillCombo();
        }

        public bool IsWSM
        {
            set
            {
                isWSM = value;
            }
            get
            {
                return isWSM;
            }
        }

        /// <summary>
        /// filss Combobox cmbVersions with versions
        /// </summary>
        private void fillCombo()
        {
            cmbVersions.Items.Clear();
            // Entries are KeyValuePairs, so the combobox shows the name string while SelectedValue
            // returns the FullGameVersions key.
            cmbVersions.DisplayMemberPath = "Value";
            cmbVersions.SelectedValuePath = "Key";
            String name;

            foreach (FullGameVersions fgv in Enum.GetValues(typeof(FullGameVersions)))
            {
                name = mainFrm.getString("/MainWindow/FMVersionSelect/Versions/" + fgv.ToString() + "/@Name", true);
                // An empty name leaves that version out of the list.
                if (!name.Equals(String.Empty))
                {
                    // Filters on the enum member's name: a member whose name contains FM is added
                    // only while isWSM is false, and one containing WSM only while it is true.
                    if (fgv.ToString().Contains("FM") && !isWSM)
                        cmbVersions.Items.Add(new System.Collections.Generic.KeyValuePair<FullGameVersions, string>(fgv, name));
                    else if (fgv.ToString().Contains("WSM") && isWSM)
                        cmbVersions.Items.Add(new System.Collections.Generic.KeyValuePair<FullGameVersions, string>(fgv, name));
                }
            }
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // Lets the user drag the window by pressing the left mouse button anywhere on it.
            DragMove();
        }

        #region Eventhandler

        /// <summary>
        /// Eventhandler for clicking the OK button
        /// If a valid combobox selection is done -> true, else -> false
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // This checks the current selection rather than the version field. The is-test also
            // rejects any value that is not a FullGameVersions.
            if (cmbVersions.SelectedValue != null && cmbVersions.SelectedValue is FullGameVersions)
                this.DialogResult = true;
            else
                this.DialogResult = false;
        }

        /// <summary>
        /// Eventhandler for clicking the Cancel button
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }

        /// <summary>
        /// Evenhandler for changing the combobox item selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmbVersions_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A selection that yields no FullGameVersions leaves version unchanged.
            if (cmbVersions.SelectedValue != null && cmbVersions.SelectedValue is FullGameVersions)
                version = (FullGameVersions)cmbVersions.SelectedValue;

        }
        #endregion
    }
}
