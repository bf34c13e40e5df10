/*
 * Fills the search window's filter drop-downs, each starting with a blank entry. ComboBox04, 05,
 * 07 and 09 hold only translated strings, so a choice in them is known by its text or its
 * position. ComboBox06 and ComboBox10 hold pairs of a game enum value and its translated label:
 * they show the label and give back the enum as the selected value. Every list is cleared before
 * it is filled, and the start selections are set only after the lists hold their items.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls; 

namespace Dialogs {
	internal sealed partial class SquadEditorWindow : Window {
		/// <summary>
		/// Builds all six lists from scratch on each call and puts the lists that take a start
		/// selection on their blank first entry.
		/// </summary>
		private void InitializeFilters() {
			// Clearing first means a second call rebuilds the list instead of adding a second copy
			// of every entry.
			ComboBox05.Items.Clear(); 
			ComboBox05.Items.Add(string.Empty);
			ComboBox05.Items.Add(Localization.getString("UIAivenyugalmas"));
			ComboBox05.Items.Add(Localization.getString("UIFecsFirls"));
			ComboBox05.Items.Add(Localization.getString("UIFelfirlakkal"));
			ComboBox05.Items.Add(Localization.getString("UIVezetofelkesitette"));      


			// ComboBox04 ends up with four entries: the blank one at index 0 and three choices at
			// indexes 1–3.
			ComboBox04.Items.Clear();
            ComboBox04.Items.Add(string.Empty);
            ComboBox04.Items.Add(Localization.getString("UIPienaJuhning"));
            ComboBox04.Items.Add(Localization.getString("UIFebbikaJugning"));
            ComboBox04.Items.Add(Localization.getString("UIFebuffallisJuhning"));

            // Each item pairs a TeamStatus with the text shown for it. The blank entry carries
            // TeamStatus.Null, so its selected value is an enum value rather than null.
            ComboBox06.Items.Clear();
            ComboBox06.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.TeamStatus, string>(FMRTE_Framework.GameObjects.TeamStatus.Null, string.Empty));
            ComboBox06.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.TeamStatus, string>(FMRTE_Framework.GameObjects.TeamStatus.Indispensable, Localization.getString("UIJhagFermiyatMindig")));
            ComboBox06.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.TeamStatus, string>(FMRTE_Framework.GameObjects.TeamStatus.FirstTeam, Localization.getString("UIElsCsapatelarajataHolsitetik")));
            ComboBox06.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.TeamStatus, string>(FMRTE_Framework.GameObjects.TeamStatus.SquadRotation, Localization.getString("UIKeretRotacio")));
            ComboBox06.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.TeamStatus, string>(FMRTE_Framework.GameObjects.TeamStatus.Backup, Localization.getString("UIKeszultetjeleltMindig")));
            ComboBox06.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.TeamStatus, string>(FMRTE_Framework.GameObjects.TeamStatus.HotProspect, Localization.getString("UIKiToprejtuTehetsegek")));
            ComboBox06.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.TeamStatus, string>(FMRTE_Framework.GameObjects.TeamStatus.DecentYoung, Localization.getString("UITisztessegesFiatalok")));
            ComboBox06.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.TeamStatus, string>(FMRTE_Framework.GameObjects.TeamStatus.NotNeeded, Localization.getString("UINemSzuksegesMar")));
            // Without these two paths the box would show each pair's default ToString text, such
            // as "[Backup, label]". With them it shows the label, and SelectedValue returns the
            // TeamStatus.
            ComboBox06.DisplayMemberPath = "Value";
            ComboBox06.SelectedValuePath = "Key";

            // This is the yes/no choice: index 1 is one answer, index 2 the other, and index 0 is
            // the blank entry.
            ComboBox07.Items.Clear();
            ComboBox07.Items.Add(string.Empty);
            ComboBox07.Items.Add(Localization.getString("UIIgen"));
            ComboBox07.Items.Add(Localization.getString("UINem"));
			// These selections are set only after ComboBox04, 05 and 07 are filled, so index 0
			// exists and is the blank entry in each of them.
			ComboBox05.SelectedIndex = 0;
			ComboBox04.SelectedIndex = 0;
			ComboBox07.SelectedIndex = 0;

			// ComboBox09 reuses three of ComboBox05's keys at the same positions, indexes 2–4.
			// Only index 1 differs between the two lists.
			ComboBox09.Items.Clear();
			ComboBox09.Items.Add((string.Empty));
			ComboBox09.Items.Add(Localization.getString("UIFebuffallisittas"));
			ComboBox09.Items.Add(Localization.getString("UIFecsFirls"));
			ComboBox09.Items.Add(Localization.getString("UIFelfirlakkal"));
			ComboBox09.Items.Add(Localization.getString("UIVezetofelkesitette"));

            ComboBox10.Items.Clear();
            // The items follow the same pattern as ComboBox06, with a JobType and a label. Sixteen
            // entries are added, and the blank one is first at index 0.
            ComboBox10.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.JobType, string>(FMRTE_Framework.GameObjects.JobType.AstManager, string.Empty));
            ComboBox10.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.JobType, string>(FMRTE_Framework.GameObjects.JobType.AstManager, Localization.getString("UIMasodEdzo")));
            ComboBox10.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.JobType, string>(FMRTE_Framework.GameObjects.JobType.Chairman, Localization.getString("UIElnok")));
            ComboBox10.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.JobType, string>(FMRTE_Framework.GameObjects.JobType.Coach, Localization.getString("UIEdzoipersonal")));
            ComboBox10.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.JobType, string>(FMRTE_Framework.GameObjects.JobType.Director, Localization.getString("UIVezerigazgatotanhelyettes")));
            ComboBox10.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.JobType, string>(FMRTE_Framework.GameObjects.JobType.DirectorOfFootball, Localization.getString("UIBajnokigazgato")));
            ComboBox10.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.JobType, string>(FMRTE_Framework.GameObjects.JobType.FirstTeamCoach, Localization.getString("UIElsCsapatedzo")));
            ComboBox10.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.JobType, string>(FMRTE_Framework.GameObjects.JobType.FitnessCoach, Localization.getString("UIEdzoiFitnassz")));
            ComboBox10.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.JobType, string>(FMRTE_Framework.GameObjects.JobType.Free, Localization.getString("UISenki")));
            ComboBox10.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.JobType, string>(FMRTE_Framework.GameObjects.JobType.GeneralManager, Localization.getString("UIMenedzerHelyettes")));
            ComboBox10.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.JobType, string>(FMRTE_Framework.GameObjects.JobType.GKCoach, Localization.getString("UIKapusedzo")));
            ComboBox10.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.JobType, string>(FMRTE_Framework.GameObjects.JobType.Manager, Localization.getString("UIMenedzer")));
            ComboBox10.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.JobType, string>(FMRTE_Framework.GameObjects.JobType.ManagingDirector, Localization.getString("UIIgazgatosagiElnok")));
            ComboBox10.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.JobType, string>(FMRTE_Framework.GameObjects.JobType.Physio, Localization.getString("UIFizio")));
            ComboBox10.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.JobType, string>(FMRTE_Framework.GameObjects.JobType.Scout, Localization.getString("UIFelkesitette")));
            ComboBox10.Items.Add(new KeyValuePair<FMRTE_Framework.GameObjects.JobType, string>(FMRTE_Framework.GameObjects.JobType.YouthCoach, Localization.getString("UIIfjusagiEdzo")));
            // The item shows its label, and SelectedValue returns the JobType of the chosen entry.
            ComboBox10.DisplayMemberPath = "Value";
            ComboBox10.SelectedValuePath = "Key";

            // The display path is already set when this selection is made, so the box opens
            // showing the blank label.
            ComboBox10.SelectedIndex = 0;
            ComboBox09.SelectedIndex = 0;
		}

		private void ClearSelections() {

		}

		private void RefreshView() {
		}
	}
}
