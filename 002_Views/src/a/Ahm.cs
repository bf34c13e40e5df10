namespace a {
    using System;

    public partial class Ahm : System.Windows.Controls.UserControl, global::IView, System.Windows.Markup.IComponentConnector {

        private bool Aaq;

        internal System.Windows.Controls.Grid LayoutRoot;

        /// <summary>
        /// Ahm Constructor
        /// </summary>
        public Ahm() {
            bzl.e(this);
        }
        
        event System.EventHandler global::IView.Closed {
            add {
                throw nf.g();
            }
            remove {
                throw nf.g();
            }
        }
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "6.0.8.0")]
        public void InitializeComponent() {
            if (this.Aaq) {
                return;
            }

            this.Aaq = global::Views.ArrayTable.GetInt(1) != 0;
            System.Uri resourceLocater = du.e(global::Views.StringTable.Get(61493), ((System.UriKind)(global::Views.ArrayTable.GetInt(5))));
            dv.e(this, resourceLocater);
        }

        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "6.0.8.0")]
        internal System.Delegate Aas(System.Type delegateType, string handler) {
            return dw.e(delegateType, this, handler);
        }
        
        object global::IView.ViewModel {
            get => bth.g(this);
            set => dv.g(this, value);
        }
        
        /// <summary>
        /// Connect
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "6.0.8.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            if (connectionId == global::Views.ArrayTable.GetInt(1)) {
                LayoutRoot = ((System.Windows.Controls.Grid)(target));
                return;
            }

            this.Aaq = global::Views.ArrayTable.GetInt(1) != 0;
        }
    }
}
