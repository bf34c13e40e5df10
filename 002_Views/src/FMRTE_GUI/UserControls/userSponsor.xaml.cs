/*
 * Edits one Sponsor object through a row of controls. The caller assigns the sponsor field and
 * then calls load, which fills the type combo and copies the type, value and end date into the
 * controls. Later, save writes the edited text back onto that same object. The combo must be
 * filled before its selection is set, because selection is matched through SelectedValue against
 * the SponsorType keys. The row can also remove itself from a StackPanel parent.
 */
using FMRTE_Framework.Converters;
using FMRTE_Framework.GameObjects;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace FMRTE_GUI.UserControls
{
    /// <summary>
    /// Interaction logic for userSponsor.xaml
    /// </summary>
    internal partial class userSponsor : UserControl
    {
        /// <summary>
        /// Must be assigned before load runs, since load dereferences it without a null check; save
        /// does the same whenever a type is selected.
        /// </summary>
        public Sponsor sponsor = null;

        public userSponsor()
        {
            InitializeComponent();
        }

        public void load()
        {
            fillCombo();
            this.txtValue.Text = "" + this.sponsor.Value;
            cmbType.SelectedValue = sponsor.Type;
            lblValueType.Content = CurrencyConverter.GetCurrentCurrencySymb(false);
            this.endDate.Text = this.sponsor.EndDate.ToString("dd.MM.yyyy", CultureInfo.CreateSpecificCulture("en"));
        }

        public void save()
        {
            int value;
            DateTime date;
            // With no type selected nothing is written, not even a valid value or date.
            if (this.cmbType.SelectedValue != null)
            {
                sponsor.Type = (SponsorType)this.cmbType.SelectedValue;
                // Text that is not a whole int, such as "12.5" or an empty box, leaves the
                // previous Value in place.
                if (int.TryParse(txtValue.Text, out value))
                {
                    sponsor.Value = value;
                }
                // The exact form that load writes is tried first, and the looser "en" culture
                // parse is the fallback; text failing both keeps the old EndDate.
                if (DateTime.TryParseExact(endDate.Text, "dd.MM.yyyy", CultureInfo.CreateSpecificCulture("en"), DateTimeStyles.None, out date)
                    || DateTime.TryParse(endDate.Text, CultureInfo.CreateSpecificCulture("en"), DateTimeStyles.None, out date))
                {
                    sponsor.EndDate = date;
                }
            }
        }

        private void fillCombo()
        {
            this.cmbType.Items.Clear();
            this.cmbType.Items.Add(new KeyValuePair<SponsorType, string>(SponsorType.GeneralSponsorship, mainFrm.getString("Lbl_GeneralSponsorship")));
            this.cmbType.Items.Add(new KeyValuePair<SponsorType, string>(SponsorType.KitSponsorship, mainFrm.getString("Lbl_KitSponsorship")));
            this.cmbType.Items.Add(new KeyValuePair<SponsorType, string>(SponsorType.StadiumSponsorship, mainFrm.getString("Lbl_StadiumSponsorship")));
            this.cmbType.Items.Add(new KeyValuePair<SponsorType, string>(SponsorType.CouncilGrant, mainFrm.getString("Lbl_CouncilGrant")));
            this.cmbType.Items.Add(new KeyValuePair<SponsorType, string>(SponsorType.IndividualTVDeal, mainFrm.getString("Lbl_IndividualTVDeal")));
            this.cmbType.Items.Add(new KeyValuePair<SponsorType, string>(SponsorType.OtherIncome, mainFrm.getString("Lbl_OtherIncome")));
            this.cmbType.Items.Add(new KeyValuePair<SponsorType, string>(SponsorType.ClubMembership, mainFrm.getString("Lbl_ClubMembership")));
            // Key holds the SponsorType, so SelectedValue reads and writes the enum while the
            // localized label is displayed.
            this.cmbType.SelectedValuePath = "Key";
            this.cmbType.DisplayMemberPath = "Value";
            
        }

        private void btnRemoveMe_Click(object sender, RoutedEventArgs e)
        {
            // Outside a StackPanel the click does nothing; removal only takes the row off screen
            // and does not touch the Sponsor object.
            if (this.Parent is StackPanel)
            {
                (this.Parent as StackPanel).Children.Remove(this);
            }
        }

        private void cmbType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
        }
    }
}
