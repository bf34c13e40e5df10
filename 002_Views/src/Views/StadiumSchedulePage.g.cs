using System;
using System.Globalization;

namespace Views {
    internal partial class StadiumSchedulePage : AttributeEditor2, global::Norvatec.Windows.Wpf.Pages.Interfaces.IPageHost, global::Norvatec.Windows.Wpf.Pages.Interfaces.ISavablePage {
        
        private global::FMRTE_Framework.GameObjects.StadiumUpgradeSchedule App;
        
        public StadiumSchedulePage() {
            this.InitializeComponent();
        }
        
        /// <summary>
        /// Passed a BaseObject and any parameters that were given when this page was navigated to.
        /// </summary>
        /// <param name="obj">The object this page is to view.</param>
        /// <param name="args">Arguments given when the page was navigated to.</param>
        public void LoadPage(global::FMRTE_Framework.GameObjects.BaseObject obj, params object[] args) {
            this.App = obj as global::FMRTE_Framework.GameObjects.StadiumUpgradeSchedule;
        }
        
        public string SavePageChanges() {
            System.DateTime date;
            bool success;
            
            success = DateTime.TryParse(this.txtStartDate.Text, DateTimeFormatInfo.CurrentInfo, DateTimeStyles.None, out date);
            if (success) {
                this.App.StartDate = date;
            }
            return string.Empty;
        }
        
        public override void UnloadPage() {
            base.UnloadPage();
            this.App = null;
        }
    }
}
