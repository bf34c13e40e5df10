#pragma warning disable 1591

namespace FMRTE {
    using System;
    using System.Diagnostics;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Ink;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using System.Windows.Media.Effects;
    using System.Windows.Media.Media3D;
    using System.Windows.Media.TextFormatting;
    
    
    /// <summary>
    /// Ahv
    /// </summary>
    public class Ahv : System.Windows.Controls.UserControl, Norvatec.Windows.GUI.Models.IEditableControl, System.Windows.Markup.IComponentConnector {

        private bool _contentLoaded;

        public Ahv()
        {
            InitializeComponent();
        }
        
        event System.EventHandler Norvatec.Windows.GUI.Models.IEditableControl.StopEditing {
            add {
                throw new System.NotSupportedException();
            }
            remove {
                throw new System.NotSupportedException();
            }
        }
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "6.0.14.0")]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/FMRTE;component/view/database/checksumdata/ahv.xaml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\..\src\FMRTE_App\view\database\checksumdata\Ahv.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "6.0.14.0")]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            this._contentLoaded = true;
        }
        object Norvatec.Windows.GUI.Models.IEditableControl.Parent {
            get => this.Tag ?? this.Parent;
            set => this.Tag = value;
        }
    }
}

#pragma warning restore 1591
