/*
 * Edits one sponsor through a small form. load fills the sponsor-type combo, then copies the
 * sponsor's type, value and end date into the combo, a text box and a date field; save writes the
 * edited values back to the same sponsor object. load reads sponsor with no check or error
 * handling of its own, so sponsor must be assigned first and any exception reaches the caller.
 * Dates use the es-ES culture for both formatting and parsing, so the field's text round-trips
 * between load and save.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Globalization;

namespace WelnoRia.UserControls
{
    /// <summary>
    /// Interaction logic for userSponsor.xaml
    /// </summary>
    public partial class userSponsor : UserControl
    {
        /// <summary>
        /// Sponsor being edited; save assigns its properties directly, so changes land on the
        /// caller's object.
        /// </summary>
        public NORVATEC_Framework.GameObjects.Sponsor sponsor = null;

        #region constructor

        public userSponsor()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods

        public void load()
        {
            // Filling comes first because setting SelectedValue matches against each item's Key,
            // using the path set at the end of fillCombo.
            fillCombo();
            txtValue.Text = "" + sponsor.Value;
            cmbType.SelectedValue = sponsor.Type;

            lblValueType.Content = NORVATEC_Framework.Converters.Common.GetCurrentCurrencySymb();
            endDate.Text = sponsor.EndDate.ToString("d",
                                        CultureInfo.CreateSpecificCulture("es-ES"));


        }


        public void save()
        {
            // Without a selected type nothing is saved, including value and date edits.
            if (cmbType.SelectedValue != null)
            {
                sponsor.Type = (NORVATEC_Framework.GameObjects.SponsorType)cmbType.SelectedValue;
                int n = 0;
                // Input that is not a whole number, such as "1,5" or an empty box, fails TryParse
                // and keeps the previous Value.
                if (int.TryParse(txtValue.Text, out n))
                    sponsor.Value = n;

                DateTime dt;
                // An end date that does not parse under es-ES keeps the previous EndDate.
                if (DateTime.TryParse(endDate.Text,
                                       CultureInfo.CreateSpecificCulture("es-ES"),
                                       DateTimeStyles.None, out dt))
                    sponsor.EndDate = dt;
            }
        }


        void fillCombo()
        {
            cmbType.Items.Clear();
            cmbType.Items.Add(new KeyValuePair<NORVATEC_Framework.GameObjects.SponsorType, string>(NORVATEC_Framework.GameObjects.SponsorType.GeneralSponsorship, mainFrm.getString("/MainWindow/Attributes/Sponsors/GeneralSponsorship/@Name")));
            cmbType.Items.Add(new KeyValuePair<NORVATEC_Framework.GameObjects.SponsorType, string>(NORVATEC_Framework.GameObjects.SponsorType.KitSponsorship, mainFrm.getString("/MainWindow/Attributes/Sponsors/KitSponsorship/@Name")));
            cmbType.Items.Add(new KeyValuePair<NORVATEC_Framework.GameObjects.SponsorType, string>(NORVATEC_Framework.GameObjects.SponsorType.StadiumSponsorship, mainFrm.getString("/MainWindow/Attributes/Sponsors/StadiumSponsorship/@Name")));
            cmbType.Items.Add(new KeyValuePair<NORVATEC_Framework.GameObjects.SponsorType, string>(NORVATEC_Framework.GameObjects.SponsorType.CouncilGrant, mainFrm.getString("/MainWindow/Attributes/Sponsors/CouncilGrant/@Name")));
            cmbType.Items.Add(new KeyValuePair<NORVATEC_Framework.GameObjects.SponsorType, string>(NORVATEC_Framework.GameObjects.SponsorType.IndividualTVDeal, mainFrm.getString("/MainWindow/Attributes/Sponsors/IndividualTVDeal/@Name")));
            cmbType.Items.Add(new KeyValuePair<NORVATEC_Framework.GameObjects.SponsorType, string>(NORVATEC_Framework.GameObjects.SponsorType.OtherIncome, mainFrm.getString("/MainWindow/Attributes/Sponsors/OtherIncome/@Name")));
            cmbType.Items.Add(new KeyValuePair<NORVATEC_Framework.GameObjects.SponsorType, string>(NORVATEC_Framework.GameObjects.SponsorType.ClubMembership, mainFrm.getString("/MainWindow/Attributes/Sponsors/ClubMembership/@Name")));


            // Key holds the SponsorType that save unboxes from SelectedValue; Value holds the
            // localized label shown in the list.
            cmbType.SelectedValuePath = "Key";
            cmbType.DisplayMemberPath = "Value";

        }


        #endregion

        #region events

        private void btnRemoveMe_Click(object sender, RoutedEventArgs e)
        {
            // The control removes itself only from a StackPanel; under another parent the button
            // has no effect.
            if (this.Parent is StackPanel)
            {
                (this.Parent as StackPanel).Children.Remove(this);

            }
        }

        #endregion

        private void cmbType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
    }
}
