/*
 * A dialog that lets the user pick one FullGameVersions value. The combo lists only enum members
 * whose names contain "FM" or "WSM", chosen by IsWSM, each with a localized caption. Changing the
 * selection updates the public version field. OK sets DialogResult true only while a version is
 * selected. Setting IsWSM after construction rebuilds the list for the other family.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FMRTE_Framework.GameObjects;
using System.Xml.Serialization;
using FMRTE_Framework.Offsets;

namespace WelnoRia.windows {
    /// <summary>
    /// Interaction logic for wnd_SelectFMVersion.xaml
    /// </summary>
    public partial class wnd_SelectFMVersion : Window {

        /// <summary>
        /// This field keeps its last value when the combo is rebuilt, because a null selection is
        /// never copied into it.
        /// </summary>
        public FullGameVersions version;
        private bool isWSM;

        public wnd_SelectFMVersion() {
            InitializeComponent();
            isWSM = false;
            fillCombo();
        }


        public bool IsWSM {
            get { return isWSM; }
            set {
                isWSM = value;
                fillCombo();
            }
        }

        private void fillCombo() {
            cmbVersions.Items.Clear();
            // Each item is a KeyValuePair, so the combo shows the caption (Value) and
            // SelectedValue yields the enum member (Key).
            cmbVersions.DisplayMemberPath = "Value";
            cmbVersions.SelectedValuePath = "Key";

            string name;

            foreach (FullGameVersions value in Enum.GetValues(typeof(FullGameVersions))) {
                name = mainFrm.getString("/MainWindow/FMVersionSelect/Versions/" + value + "/@Name", value.ToString());
                if (value != FullGameVersions.NONE) {
                    // An empty caption falls back to the member name; NONE is never listed.
                    if (name.Equals(string.Empty)) name = value.ToString();
                    // A name holding neither substring is never listed, while a name holding both
                    // would appear in either list.
                    if (value.ToString().Contains("FM") && !isWSM) {
                        cmbVersions.Items.Add(new KeyValuePair<FullGameVersions, string>(value, name));
                    } else if (value.ToString().Contains("WSM") && isWSM)
                        cmbVersions.Items.Add(new KeyValuePair<FullGameVersions, string>(value, name));
                }
            }
        }

        protected override void OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs e) {
            base.OnMouseLeftButtonDown(e);
            // A left-button press anywhere on the window starts a drag, so the window can be moved
            // by its body.
            DragMove();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e) {
            // OK checks the live selection, not the version field, so a value left over from an
            // earlier list does not count.
            if (cmbVersions.SelectedValue != null && cmbVersions.SelectedValue is FullGameVersions)
                DialogResult = true;
            else
                DialogResult = false;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e) {
            DialogResult = false;
        }

        private void cmbVersions_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (cmbVersions.SelectedValue != null && cmbVersions.SelectedValue is FullGameVersions) {
                version = (FullGameVersions)cmbVersions.SelectedValue;
            }
        }
    }
}
