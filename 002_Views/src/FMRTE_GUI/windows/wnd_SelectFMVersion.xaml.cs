/*
 * Shows a dialog for picking a game version from the FullGameVersions enum, split into FM and WSM
 * modes by the IsWSM flag. fillCombo rebuilds the list whenever that flag changes. The selection
 * handler copies the chosen value into the public version field, and OK returns true only when a
 * version is selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FMRTE_GUI.windows
{
    /// <summary>
    /// Lógica de interacción para wnd_SelectFMVersion.xaml
    /// </summary>
    public partial class wnd_SelectFMVersion : Window
    {
        /// <summary>
        /// Keeps the last selected version, so read it only after the dialog returns true.
        /// </summary>
        public FMRTE_Framework.Offsets.FullGameVersions version;
        private bool isWSM;
        /// <summary>
        /// Setting this rebuilds the list, which clears the combo's selection but leaves version
        /// unchanged.
        /// </summary>
        public bool IsWSM
        {
            get { return isWSM; }
            set
            {
                isWSM = value;
                this.fillCombo();
            }
        }
        public wnd_SelectFMVersion()
        {
            InitializeComponent();
            isWSM = false;
            this.fillCombo();
        }

        private void fillCombo()
        {
            this.cmbVersions.Items.Clear();
            // Each item is a KeyValuePair, so SelectedValue yields the enum value and the text
            // shows the looked-up name.
            this.cmbVersions.DisplayMemberPath = "Value";
            this.cmbVersions.SelectedValuePath = "Key";
            foreach (FMRTE_Framework.Offsets.FullGameVersions v in Enum.GetValues(typeof(FMRTE_Framework.Offsets.FullGameVersions)))
            {
                // The lookup uses the enum name as its fallback, and an empty result is replaced
                // with that name below.
                string r = mainFrm.getString("/MainWindow/FMVersionSelect/Versions/" + v.ToString() + "/@Name", v.ToString());
                if (v != FMRTE_Framework.Offsets.FullGameVersions.NONE)
                {
                    if (r.Equals(string.Empty)) r = v.ToString();
                    // The filter is a substring match on the enum name, so a name containing both
                    // tags is listed in either mode.
                    if (v.ToString().Contains("FM") && !this.isWSM)
                    {
                            this.cmbVersions.Items.Add(new KeyValuePair<FMRTE_Framework.Offsets.FullGameVersions, string>(v, r));
                    }
                    else if (v.ToString().Contains("WSM") && this.isWSM)
                        this.cmbVersions.Items.Add(new KeyValuePair<FMRTE_Framework.Offsets.FullGameVersions, string>(v, r));
                }
            }
        }
        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // Lets the user drag the window by clicking anywhere on it.
            this.DragMove();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes the dialog, and it closes with false when nothing valid
            // is selected.
            if (this.cmbVersions.SelectedValue != null && this.cmbVersions.SelectedValue is FMRTE_Framework.Offsets.FullGameVersions)
                this.DialogResult = true;
            else this.DialogResult = false;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void cmbVersions_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.cmbVersions.SelectedValue != null && this.cmbVersions.SelectedValue is FMRTE_Framework.Offsets.FullGameVersions)
            {
                version = (FMRTE_Framework.Offsets.FullGameVersions)this.cmbVersions.SelectedValue;
            }
        }
    }
}
