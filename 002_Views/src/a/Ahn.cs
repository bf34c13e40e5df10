namespace a {
    using System;

    public partial class Ahn : System.Windows.Controls.UserControl, global::IView, System.Windows.Markup.IComponentConnector {

        /// <summary>
        /// Ahn Constructor
        /// </summary>
        public Ahn() {
            bzm.e(this);
        }
        
        event System.EventHandler global::IView.Closed {
            add {
                throw nd.e();
            }
            remove {
                throw nd.e();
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

            this.Aaq = ls.Aauv(1) != 0;
            System.Uri resourceLocater = du.e(lr.Aauv(65285), ((System.UriKind)(ls.Aauv(5))));
            dv.e(this, resourceLocater);
        }

        object global::IView.ViewModel {
            get => btf.e(this);
            set => dt.e(this, value);
        }
        
        /// <summary>
        /// Connect
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode()]
        [System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "6.0.8.0")]
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {

            this.Aaq = ls.Aauv(1) != 0;
        }
    }
}
