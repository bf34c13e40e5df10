/*
 * Edits the personality settings for a nation's generated players through eight combo boxes.
 * LoadPage fetches the nation's generated-player record from NationManager, fills every combo with
 * byte-keyed, labelled entries, and then selects each combo by the value stored on the record.
 * SavePageChanges later copies each selected Key back onto that same record. LoadPage must
 * therefore run first; until it has, saving changes nothing and returns an empty string.
 */
#nullable enable
using FMRTE_Framework.GameObjects;
using Norvatec.Windows.Wpf.Pages.Interfaces;
using System.Collections.Generic;
using System.Windows.Controls;

namespace Views
{
    internal partial class PersonalityPage: AttributeEditor2,
        IPageHost,
        ISavablePage
    {
        /// <summary>
        /// Record loaded by LoadPage and written by SavePageChanges. It stays null until a page
        /// load, which is the condition SavePageChanges tests for.
        /// </summary>
        private NationGeneratedPlayers mNationPlayerUnderEdit;

        public PersonalityPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// pParams is not read. A pObject that is not a Nation becomes null through the as cast
        /// before it reaches NationManager.
        /// </summary>
        public void LoadPage( BaseObject pObject, params object[] pParams )
        {
            var Nation = pObject as Nation;

            mNationPlayerUnderEdit = NationManager.GetGeneratedPlayer( Nation );

            // The combos must hold their items before SelectedValue is set below, because WPF
            // resolves SelectedValue by finding the item whose Key (the SelectedValuePath) equals
            // it. A stored number that matches no Key leaves that combo with no selection.
            PopulateComboBoxes();

            //Binds the form.
            cmbTemperament.SelectedValue = mNationPlayerUnderEdit.Temperament;
            cmbControversy.SelectedValue = mNationPlayerUnderEdit.Controversy;
            cmbAdaptability.SelectedValue = mNationPlayerUnderEdit.Adaptability;
            cmbSportsmanship.SelectedValue = mNationPlayerUnderEdit.Sportsmanship;
            cmbProfessionalism.SelectedValue = mNationPlayerUnderEdit.Professionalism;
            cmbAmbition.SelectedValue = mNationPlayerUnderEdit.Ambition;
            cmbPressure.SelectedValue = mNationPlayerUnderEdit.Pressure;
            cmbLoyalty.SelectedValue = mNationPlayerUnderEdit.Loyalty;
        }

        /// <summary>
        /// Returns the status text for the host to show, or an empty string when no record is
        /// loaded.
        /// </summary>
        public string SavePageChanges()
        {
            if( mNationPlayerUnderEdit != null )
            {
                // A null SelectedValue means no entry is picked, so the field keeps its old value
                // instead of being cleared. The byte cast unboxes the Key, which holds only while
                // the list keys stay byte; for example, choosing the entry keyed 4 stores 4.
                if( cmbTemperament.SelectedValue != null )
                {
                    mNationPlayerUnderEdit.Temperament = (byte)cmbTemperament.SelectedValue;
                }
                if( cmbProfessionalism.SelectedValue != null )
                {
                    mNationPlayerUnderEdit.Professionalism = (byte)cmbProfessionalism.SelectedValue;
                }
                if( cmbPressure.SelectedValue != null )
                {
                    mNationPlayerUnderEdit.Pressure = (byte)cmbPressure.SelectedValue;
                }
                if( cmbLoyalty.SelectedValue != null )
                {
                    mNationPlayerUnderEdit.Loyalty = (byte)cmbLoyalty.SelectedValue;
                }
                if( cmbControversy.SelectedValue != null )
                {
                    mNationPlayerUnderEdit.Controversy = (byte)cmbControversy.SelectedValue;
                }
                if( cmbAmbition.SelectedValue != null )
                {
                    mNationPlayerUnderEdit.Ambition = (byte)cmbAmbition.SelectedValue;
                }
                if( cmbAdaptability.SelectedValue != null )
                {
                    mNationPlayerUnderEdit.Adaptability = (byte)cmbAdaptability.SelectedValue;
                }
                if( cmbSportsmanship.SelectedValue != null )
                {
                    mNationPlayerUnderEdit.Sportsmanship = (byte)cmbSportsmanship.SelectedValue;
                }


                return "Generated player changes were saved!";
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds two lists, each starting from a GetStatsRange result, then adds labelled entries
        /// for keys 1, 2, 4, 5 and 12. Controversy gets its own list with its own wording, while
        /// the other seven combos share one list.
        /// </summary>
        private void PopulateComboBoxes()
        {
            List<KeyValuePair<byte, string>>? aBitEmblem = null;
            List<KeyValuePair<byte, string>>? veryEmblem = null;

            aBitEmblem = NationManager.GetStatsRange();

            aBitEmblem.Add( new KeyValuePair<byte, string>( 1, L.R( K.WATCH_LIST_QUERIES_QUERY_TYPE_A_BIT, K.FORMATION_ROLE_A_LOWLY ) ) );
            aBitEmblem.Add( new KeyValuePair<byte, string>( 2, L.R( K.WATCH_LIST_QUERIES_QUERY_TYPE_A_BIT, K.SKILL_LOWLY ) ) );
            aBitEmblem.Add( new KeyValuePair<byte, string>( 4, L.R( K.WATCH_LIST_QUERIES_QUERY_TYPE_A_BIT, K.BELOW_AVERAGE ) ) );
            aBitEmblem.Add( new KeyValuePair<byte, string>( 5, L.R( K.POTENTIAL_NORMAL, K.SKILL_AVERAGE ) ) );
            veryEmblem = NationManager.GetStatsRange();
            veryEmblem.Add( new KeyValuePair<byte, string>( 1, L.R( K.GENERATED_CONTROVERSY_1_QUALIFIER, K.GENERATED_CONTROVERSY_1_LEVEL ) ) );
            veryEmblem.Add( new KeyValuePair<byte, string>( 2, L.R( K.GENERATED_CONTROVERSY_2_QUALIFIER, K.GENERATED_CONTROVERSY_2_LEVEL ) ) );
            veryEmblem.Add( new KeyValuePair<byte, string>( 4, L.R( K.GENERATED_CONTROVERSY_4_QUALIFIER, K.BELOW_AVERAGE ) ) );
            veryEmblem.Add( new KeyValuePair<byte, string>( 5, L.R( K.GENERATED_CONTROVERSY_5_QUALIFIER, K.GENERATED_CONTROVERSY_5_LEVEL ) ) );
            veryEmblem.Add( new KeyValuePair<byte, string>( 12, L.R( K.VERY, K.ABOVE_AVERAGE ) ) );
            // The key 12 entry for the shared list is appended after the Controversy list is
            // complete, so it sits last in the shared list.
            aBitEmblem.Add( new KeyValuePair<byte, string>( 12, L.R( K.BUDGET_A_BIT, K.FORMATION_ROLE_A_STRONG ) ) );

            // Seven combos receive the same list object, so any later change to it shows in all of
            // them.
            cmbTemperament.ItemsSource = aBitEmblem;
            cmbProfessionalism.ItemsSource = aBitEmblem;
            cmbPressure.ItemsSource = aBitEmblem;
            cmbLoyalty.ItemsSource = aBitEmblem;
            cmbControversy.ItemsSource = veryEmblem;
            cmbAmbition.ItemsSource = aBitEmblem;
            cmbAdaptability.ItemsSource = aBitEmblem;
            cmbSportsmanship.ItemsSource = aBitEmblem;

            // Each entry displays its Value text, while SelectedValue reads and writes its byte
            // Key, which is the value LoadPage sets and SavePageChanges casts.
            cmbTemperament.DisplayMemberPath = "Value";
            cmbProfessionalism.DisplayMemberPath = "Value";
            cmbPressure.DisplayMemberPath = "Value";
            cmbLoyalty.DisplayMemberPath = "Value";
            cmbControversy.DisplayMemberPath = "Value";
            cmbAmbition.DisplayMemberPath = "Value";
            cmbAdaptability.DisplayMemberPath = "Value";
            cmbSportsmanship.DisplayMemberPath = "Value";

            cmbTemperament.SelectedValuePath = "Key";
            cmbProfessionalism.SelectedValuePath = "Key";
            cmbPressure.SelectedValuePath = "Key";
            cmbLoyalty.SelectedValuePath = "Key";
            cmbControversy.SelectedValuePath = "Key";
            cmbAmbition.SelectedValuePath = "Key";
            cmbAdaptability.SelectedValuePath = "Key";
            cmbSportsmanship.SelectedValuePath = "Key";
        }
    }
}
