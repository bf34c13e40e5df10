/*
 * Shows a club's supporter profile in five text boxes and lets edits go back to it. load builds a
 * Club from the given pointer, keeps its SupportersProfile and binds each box to one property.
 * save hands the page to SaveFields and returns a changelog line, so load must have run first.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using FMRTE_GUI;
using FMRTE_Framework;

namespace FMRTE_GUI.Pages
{
    partial class supporterProfile : basePage
    {
        public supporterProfile()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Profile the boxes are bound to; null after a failed load.
        /// </summary>
        FMRTE_Framework.GameObjects.SupportersProfile currentObj;
        public override void load(int ptr)
        {
            try
            {
                this.currentObj = new FMRTE_Framework.GameObjects.Club(ptr).SupportersProfile;
                txtAffluence.DataContext = this.currentObj;
                // With an Explicit trigger, typing leaves the profile unchanged until UpdateSource
                // is called on the binding.
                txtAffluence.SetBinding(TextBox.TextProperty, new Binding("Affluence") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtLoyalty.DataContext = this.currentObj;
                txtLoyalty.SetBinding(TextBox.TextProperty, new Binding("Loyalty") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtPassion.DataContext = this.currentObj;
                txtPassion.SetBinding(TextBox.TextProperty, new Binding("Passion") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtPatience.DataContext = this.currentObj;
                txtPatience.SetBinding(TextBox.TextProperty, new Binding("Patience") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                txtTemperament.DataContext = this.currentObj;
                txtTemperament.SetBinding(TextBox.TextProperty, new Binding("Temperament") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
            }
            catch (Exception e)
            {
                // Unbinding every box stops it from showing the previous club's profile, and throw
                // rethrows the original exception with its stack trace.
                this.currentObj = null;
                txtAffluence.DataContext = null;
                txtLoyalty.DataContext = null;
                txtPassion.DataContext = null;
                txtPatience.DataContext = null;
                txtTemperament.DataContext = null;
                throw;
            }
        }
        public override string save()
        {
            FMRTE_Framework.Converters.Common.SaveFields(0, this);

            // The returned text is the log entry for this save.
            string changelog = mainFrm.getString("Updated Supporters Profile for the Club");
            return changelog;
        }
    }
}
