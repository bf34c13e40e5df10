/*
 * Defines a user control built around a SettingsDataGrid field, plus a data template selector. The
 * constructor makes setup calls on the control, then on Root, and wraps Ajj in a
 * MouseButtonEventHandler. Root is assigned only in Connect, so those later calls see it only if
 * Connect has run by then. Ajj forwards the grid's selected item only when it is a BaseObject.
 * TemplateSelector chooses between two templates by the size of a view-model sequence.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;

namespace Views
{
    internal partial class RetirementsPageModel : UserControl, IView, IComponentConnector
    {
        /// <summary>
        /// Stays null until Connect receives the matching connection id.
        /// </summary>
        internal SettingsDataGrid Root;
        /// <summary>
        /// Checked first in InitializeComponent, which returns early when it is true.
        /// </summary>
        private bool contentLoaded;
        public RetirementsPageModel()
        {
            RetirementsPageModelInitializer.p(this);
            CommandBinder.p(Root, CommandFactory2.p(null, null));
            MouseBinder.p(Root, new MouseButtonEventHandler(Ajj));
        }
        /// <summary>
        /// Adding or removing a handler through the IView interface always throws.
        /// </summary>
        event EventHandler IView.Closed
        {
            add
            {
                throw ExceptionFactory.p();
            }
            remove
            {
                throw ExceptionFactory.p();
            }
        }

        /// <summary>
        /// Returns early once contentLoaded is set. Otherwise it records the flag and builds the
        /// resource URI from a table string and kind. It then passes the control and the URI to the
        /// loader.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "7.0.11.0")]
        public void InitializeComponent()
        {
            if (this.contentLoaded)
            {
                return;
            }
            this.contentLoaded = ArrayTable.GetInt(1) != 0;
            System.Uri resourceLocater = UriFactory.p(StringTable.Get(22420), (global::System.UriKind)ArrayTable.GetInt(5));

            ComponentLoader.p(this, resourceLocater);
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "7.0.11.0")]
        internal global::System.Delegate CreateDelegate(global::System.Type delegateType, string handler)
        {
            System.Delegate d = DelegateFactory.p(delegateType, this, handler);
            return d;
        }

        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "7.0.11.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]

        void global::System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target)
        {
            // Only the matching id stores the target as Root, and the cast throws if the target is
            // not a SettingsDataGrid. Any other id resets contentLoaded instead.
            if (connectionId == ArrayTable.GetInt(1))
            {
                this.Root = ((SettingsDataGrid)(target));
                return;
            }
            this.contentLoaded = ArrayTable.GetInt(1) != 0;
        }

        private void Ajj(object sender, MouseButtonEventArgs e)
        {
            // The pattern match skips the call when nothing is selected or the item is not a
            // BaseObject.
            if (Root.SelectedItem is FMRTE_Framework.GameObjects.BaseObject gameObject)
            {
                StaffDoubleClickHandler.p(sender, gameObject);
            }
        }

        object IView.ViewModel
        {
            get
            {
                return ContextReader.p(this);
            }
            set
            {
                ContextWriter.p(this, value);
            }
        }
    }
public class TemplateSelector : DataTemplateSelector
{
    public TemplateSelector() { }

    private DataTemplate firstTemplate;
    public DataTemplate FirstTemplate
    { get => firstTemplate; set => firstTemplate = value; }

    private DataTemplate secondTemplate;
    public DataTemplate SecondTemplate
    { get => secondTemplate; set => secondTemplate = value; }

    public override System.Windows.DataTemplate SelectTemplate(object item, System.Windows.DependencyObject container)
    {
        if (item is System.Collections.Generic.IEnumerable<Fmrte.Mvvm.ViewModels.ViewModel> vm)
        {
            // A count equal to the table value selects SecondTemplate, and only a larger count
            // selects FirstTemplate. Items that are not view-model sequences, including null, get
            // null.
            if (vm.Count() > ArrayTable.GetInt(1))
            {
                return FirstTemplateReader.p(this);
            }
            else
            {
                return SecondTemplateReader.p(this);
            }
        }

        return null;
    }

}
}
