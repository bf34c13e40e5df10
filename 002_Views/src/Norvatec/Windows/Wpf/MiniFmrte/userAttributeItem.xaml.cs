/*
 * A WPF user control for choosing an attribute variable from a combo box and showing its value in
 * a text box. The constructor stores the object type first. chooseFromAttribute then fills the
 * combo with that type's name list, building each entry from the stored type.
 * SetBindingForProperty binds a text box's Text to the named property of its data context, and
 * falls back to a read-only binding when the first attempt throws. EditMode and IsItemSelected
 * report the combo's visibility and the text box's focus.
 */
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using System.Windows.Data;
using Norvatec.Framework;
namespace Norvatec.Windows.Wpf.MiniFmrte {
    /// <summary>
    /// Interaction logic for userAttributeItem.xaml
    /// </summary>
    public partial class userAttributeItem : UserControl {
        /// <summary>
        /// Backs the Item property. SetBindingForProperty has a parameter with the same name and
        /// works on that parameter, not on this field.
        /// </summary>
        private AttrbiuteItem item;


        /// <summary>
        /// Must hold its final value before chooseFromAttribute runs, because every combo entry is
        /// built with it.
        /// </summary>
        private AttributeObjectType type;
        /// <summary>
        /// These ten names are the same ten that selectSourceAttribute builds with the extra flag
        /// argument.
        /// </summary>
        private static  HashSet<string> namesToIgnore = new HashSet<string> {

                            "FUNCTION",
                            "ARGUMENTS",
                            "INPUT",
                            "EXPORT",
                            "DECLARE",
                            "CASE",
                            "FORM",
                            "INITIALIZE",
                            "DESIGNER",
                            "SOURCE"

        };
        /// <summary>
        /// Assigns the type before filling the combo, so the entries carry t rather than the enum's
        /// default value.
        /// </summary>
        public userAttributeItem(AttributeObjectType t) {
            InitializeComponent();
            type = t;
            chooseFromAttribute();

        }

        /// <summary>
        /// Here type keeps the enum's default (zero) value, so the list follows whichever branch of
        /// chooseFromAttribute that value matches, if any.
        /// </summary>
        public userAttributeItem() {
            InitializeComponent();
            chooseFromAttribute();


        }

        /// <summary>
        /// Dispatches on the stored type. A type matching none of the three branches leaves the
        /// combo's items untouched.
        /// </summary>
        private void chooseFromAttribute() {
            if (type == AttributeObjectType.FIT) {
                selectFitAttribute();
            } else if (type == AttributeObjectType.SITE) {

                selectSdcAttribute();



            } else if (type == AttributeObjectType.FIT_SOURCE) {


                selectSourceAttribute();


            }

            // In both filled lists, index 0 is the "Select Variable" placeholder, so the combo
            // opens with no real attribute chosen.
            combo.SelectedIndex = 0;
        }
        /// <summary>
        /// Reports whether the value text box has focus, not whether a combo entry is chosen.
        /// </summary>
        public bool IsItemSelected {
            get {
                return textBox2.IsFocused;
            }
        }

        /// <summary>
        /// Fills the FIT_SOURCE list in this order: the placeholder, SOURCE flagged true, the other
        /// nine namesToIgnore names flagged false, then names built without the flag.
        /// </summary>
        private void selectSourceAttribute() {
            // Clearing first keeps a repeated call from appending a second copy of the list.
            combo.Items.Clear();
            combo.Items.Add("Select Variable");

            combo.Items.Add(new Item("SOURCE", type, true));
            combo.Items.Add(new Item("FUNCTION", type, false));
            combo.Items.Add(new Item("ARGUMENTS", type, false));
            combo.Items.Add(new Item("INPUT", type, false));
            combo.Items.Add(new Item("EXPORT", type, false));
            combo.Items.Add(new Item("DECLARE", type, false));
            combo.Items.Add(new Item("CASE", type, false));
            combo.Items.Add(new Item("FORM", type, false));
            combo.Items.Add(new Item("INITIALIZE", type, false));
            combo.Items.Add(new Item("DESIGNER", type, false));

            combo.Items.Add(new Item("TEST", type));
            combo.Items.Add(new Item("TAGS", type));
            combo.Items.Add(new Item("MODIFIED", type));
            combo.Items.Add(new Item("IS_REMOTE_NODE", type));
            combo.Items.Add(new Item("IS_SUB_FUNC", type));
            combo.Items.Add(new Item("LINES_WC_D", type));

            // Underscore-prefixed names. Several of them, such as _NODE, _SECURITY and
            // _SOURCE_NAME, have no unprefixed form above.
            combo.Items.Add(new Item("_NODE", type));
            combo.Items.Add(new Item("_LOCAL_NODE", type));
            combo.Items.Add(new Item("_METASCRIPT", type));
            combo.Items.Add(new Item("_SECURITY", type));
            combo.Items.Add(new Item("_TAGS", type));
            combo.Items.Add(new Item("_MODIFIED", type));
            combo.Items.Add(new Item("_LOCATION", type));
            combo.Items.Add(new Item("_IS_REMOTE_NODE", type));
            combo.Items.Add(new Item("_IS_SUB_FUNC", type));
            combo.Items.Add(new Item("_LINES_WC_D", type));
            combo.Items.Add(new Item("_SOURCE_NAME", type));
            combo.Items.Add(new Item("_EXPORT_FILE_PATH", type));
        }

        /// <summary>
        /// Adds nothing, so a SITE control's combo keeps whatever items it already held.
        /// </summary>
        private void selectSdcAttribute() {
        }

        /// <summary>
        /// Fills the FIT list: the placeholder, plain names, then mostly the same names with a
        /// leading underscore. All entries here use the two-argument Item form.
        /// </summary>
        private void selectFitAttribute() {
            combo.Items.Clear();
            combo.Items.Add("Select Variable");

            combo.Items.Add(new Item("SOURCE", type));
            combo.Items.Add(new Item("FMRTE_GUI", type));
            combo.Items.Add(new Item("LASTFOUND", type));
            combo.Items.Add(new Item("LASTFOUND_FULL", type));
            combo.Items.Add(new Item("SCRIPTISACTIVE", type));
            combo.Items.Add(new Item("GLOBAL_VARIABLES", type));
            combo.Items.Add(new Item("FMRTE_VERSION", type));
            combo.Items.Add(new Item("FORM", type));
            combo.Items.Add(new Item("DEBUG", type));
            combo.Items.Add(new Item("LAST_RESUME", type));
            combo.Items.Add(new Item("STOP_ON_ERROR", type));
            combo.Items.Add(new Item("PROCESSCAPABILITY", type));
            combo.Items.Add(new Item("FTSOURCE", type));
            combo.Items.Add(new Item("FTSOURCEARRAY", type));
            combo.Items.Add(new Item("CURRENTFTSOURCE", type));
            combo.Items.Add(new Item("CURRENTLINE", type));
            combo.Items.Add(new Item("SITE_ID", type));
            combo.Items.Add(new Item("SOURCEID", type));
            combo.Items.Add(new Item("PACKID", type));
            combo.Items.Add(new Item("MAINDIRECTORYPATH", type));
            combo.Items.Add(new Item("SITEDATADESIGNERLIST", type));
            combo.Items.Add(new Item("CURRENTMAPNAME", type));
            combo.Items.Add(new Item("CURRENTSCENARIO", type));
            combo.Items.Add(new Item("CURRENTSCREEN", type));
            combo.Items.Add(new Item("CURRENTSTD", type));
            combo.Items.Add(new Item("AL_LOGFILE", type));
            combo.Items.Add(new Item("STATUSLINE", type));
            combo.Items.Add(new Item("STATUSLINE2", type));
            combo.Items.Add(new Item("USERROLE", type));
            combo.Items.Add(new Item("COURIERPROMPT", type));
            combo.Items.Add(new Item("FTNAME", type));
            combo.Items.Add(new Item("STACK", type));
            combo.Items.Add(new Item("MANUAL_EDITOR_WINDOW", type));
            combo.Items.Add(new Item("SHARED_MAP_ID", type));
            combo.Items.Add(new Item("CURRENTREC", type));

            combo.Items.Add(new Item("QUITFMRTE", type));
            combo.Items.Add(new Item("QUITSDC", type));
            combo.Items.Add(new Item("SIGNALS", type));
            combo.Items.Add(new Item("CURSORMODE", type));
            combo.Items.Add(new Item("FASTMODE", type));
            combo.Items.Add(new Item("TICAPDIRECTORY", type));
            combo.Items.Add(new Item("VERIFIER_VUB", type));
            combo.Items.Add(new Item("SESSIONID", type));
            combo.Items.Add(new Item("PLATFORM", type));


            combo.Items.Add(new Item("_FMRTE_GUI", type));
            combo.Items.Add(new Item("_LASTFOUND", type));
            combo.Items.Add(new Item("_LASTFOUND_FULL", type));
            combo.Items.Add(new Item("_PACKID", type));
            combo.Items.Add(new Item("_SCRIPTISACTIVE", type));
            combo.Items.Add(new Item("_GLOBAL_VARIABLES", type));
            combo.Items.Add(new Item("_FMRTE_VERSION", type));
            combo.Items.Add(new Item("_FORM", type));
            combo.Items.Add(new Item("_DEBUG", type));
            combo.Items.Add(new Item("_LAST_RESUME", type));
            combo.Items.Add(new Item("_SITE_ID", type));
            combo.Items.Add(new Item("_SOURCEID", type));
            combo.Items.Add(new Item("_STOP_ON_ERROR", type));
            combo.Items.Add(new Item("_PROCESSCAPABILITY", type));
            combo.Items.Add(new Item("_FTSOURCE", type));
            combo.Items.Add(new Item("_FTSOURCEARRAY", type));
            combo.Items.Add(new Item("_CURRENTFTSOURCE", type));
            combo.Items.Add(new Item("_CURRENTLINE", type));
            combo.Items.Add(new Item("_MAINDIRECTORYPATH", type));
            combo.Items.Add(new Item("_SITEDATADESIGNERLIST", type));
            combo.Items.Add(new Item("_CURRENTMAPNAME", type));
            combo.Items.Add(new Item("_CURRENTSCENARIO", type));
            combo.Items.Add(new Item("_CURRENTSCREEN", type));
            combo.Items.Add(new Item("_CURRENTSTD", type));
            combo.Items.Add(new Item("_AL_LOGFILE", type));
            combo.Items.Add(new Item("_STATUSLINE", type));
            combo.Items.Add(new Item("_STATUSLINE2", type));
            combo.Items.Add(new Item("_USERROLE", type));
            combo.Items.Add(new Item("_COURIERPROMPT", type));
            combo.Items.Add(new Item("_FTNAME", type));
            combo.Items.Add(new Item("_STACK", type));
            combo.Items.Add(new Item("_MANUAL_EDITOR_WINDOW", type));
            combo.Items.Add(new Item("_SHARED_MAP_ID", type));
            combo.Items.Add(new Item("_CURRENTREC", type));

            combo.Items.Add(new Item("_QUITFMRTE", type));
            combo.Items.Add(new Item("_QUITSDC", type));
            combo.Items.Add(new Item("_SIGNALS", type));
            combo.Items.Add(new Item("_CURSORMODE", type));
            combo.Items.Add(new Item("_FASTMODE", type));
            combo.Items.Add(new Item("_TICAPDIRECTORY", type));
            combo.Items.Add(new Item("_VERIFIER_VUB", type));
            combo.Items.Add(new Item("_SESSIONID", type));
            combo.Items.Add(new Item("_PLATFORM", type));

            // chooseFromAttribute sets the same index again right after this method returns.
            combo.SelectedIndex = 0;
        }




        /// <summary>
        /// Setting Type only stores the value. The combo keeps the list built in the constructor,
        /// and entries already created keep the old type.
        /// </summary>
        public AttributeObjectType Type {

            set {
                type = value;
            }
            get {
                return type;
            }
        }

        /// <summary>
        /// Plain storage for the item field, with no side effects on the combo or text box.
        /// </summary>
        public AttrbiuteItem Item {
            set {
                item = value;
            }
            get {
                return item;
            }
        }

        /// <summary>
        /// Binds textBox.Text to the property named by item.name on the text box's data context.
        /// System attributes get a one-way binding, others two-way. Example: an item with name
        /// "DEBUG" and isSystem false gets a TwoWay binding with path DEBUG.
        /// </summary>
        public void SetBindingForProperty(TextBox textBox, AttrbiuteItem item) {
            try {


                    // isSystem decides whether edits typed into the text box are written back to
                    // the source property.
                    var bindingMode = item.isSystem ? BindingMode.OneWay : BindingMode.TwoWay;
                    var binding1 = new Binding(item.name) { Mode = bindingMode };
                    // The returned expression is only kept in a local; the binding itself stays
                    // attached to the text box.
                    var success1 = textBox.SetBinding(TextBox.TextProperty, binding1);


            } catch {
                // Any exception from the first attempt marks the caller's item as system, which
                // the caller still sees after return, and then retries read-only. A null item
                // throws again here, so the exception reaches the caller.
                item.isSystem = true;
                var binding2 = new Binding(item.name) { Mode = BindingMode.OneWay };
                var success2 = textBox.SetBinding(TextBox.TextProperty, binding2);
            }
        }
        /// <summary>
        /// True only when the combo is Visible; Hidden and Collapsed both give false.
        /// </summary>
        public bool EditMode {
            get {
                return combo.Visibility == System.Windows.Visibility.Visible ? true : false;
            }
        }
    }
}
