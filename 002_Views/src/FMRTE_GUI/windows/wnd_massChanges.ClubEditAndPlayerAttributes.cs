/*
 * Applies the mass edits entered in this window to a list of clubs and to a list of players.
 * threadFilterClubs_DoWork checks cList and asks the user to confirm. It then writes each club
 * field whose control holds a non-blank value, shows a result message and hides the window.
 * PlayerAttributesFilter takes a player list and, for each attribute control with a non-zero
 * value, applies that value with the control's increment type. Some attributes go through
 * per-player handlers on one shared AttributeSelection, and the rest go through
 * ChangeAttributeValue by name on the players field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;

namespace FMRTE_GUI.windows {
 internal partial class wnd_massChanges : Window {

  private sealed partial class NationSelection {
   /// <summary>
   /// Set from the nation combo's selected item; a null or empty value means the nation step is
   /// skipped and ApplyNation is never called.
   /// </summary>
   public string nationName;
  }

  private sealed partial class StatusSelection {
   public NationSelection nationSelection;
   /// <summary>
   /// The status combo's selected entry, a ClubStatus paired with its display string; ApplyStatus
   /// reads it for each club.
   /// </summary>
   public KeyValuePair<ClubStatus, string> item;
  }

  /// <summary>
  /// Runs the club edits in a fixed order over cList: nation, status, reputation, facilities,
  /// morale, attendance, stadium capacity, then finances. Each step is skipped when its control is
  /// blank, zero or unselected, so untouched controls leave clubs unchanged. Nothing is rolled
  /// back: if a step throws, every change made before it stays applied and the catch only reports
  /// and logs.
  /// </summary>
  void threadFilterClubs_DoWork() {
   bool F_2;
   try
   {
    try
    {
     // Timing starts inside the try, so the outer finally stops it on every path, including the
     // early returns for an empty list or a declined confirmation and any exception.
     this.startAnalyticsTiming();
     // A null or empty list only shows an information message; no club is touched and the window
     // is not hidden, because Hide is reached only on the full edit path.
     F_2 = this.cList == null || this.cList.Count <= 0;
     if (F_2)
     {
      MessageBox.Show(mainFrm.getString(gj.cig(-748125665)), mainFrm.getString(gj.cig(-748125711)), MessageBoxButton.OK, MessageBoxImage.Asterisk);
     }
     else
     {
      // Any answer other than Yes aborts before the first edit and leaves the window shown.
      F_2 = MessageBox.Show(mainFrm.getString(gj.cig(-748125879)), mainFrm.getString(gj.cig(-748125795)), MessageBoxButton.YesNo, MessageBoxImage.Asterisk) != MessageBoxResult.Yes;
      if (!F_2)
      {
       NationSelection nationSelection = new NationSelection();
       nationSelection.nationName = (string)this.cmbClubsNation.SelectedItem;
       // Both the empty string and null count as no nation chosen; any other selected text is
       // passed to ApplyNation for every club.
       F_2 = nationSelection.nationName == string.Empty || nationSelection.nationName == null;
       if (!F_2)
       {
        this.cList.ForEach(nationSelection.ApplyNation);
       }
       // Index 0 is the no-change entry, and index -1 means nothing is selected, so both skip the
       // status step.
       F_2 = this.cmbClubStatus.SelectedIndex <= 0 || this.cmbClubStatus.SelectedItem == null;
       if (!F_2)
       {
        StatusSelection statusSelection = new StatusSelection();
        statusSelection.nationSelection = nationSelection;
        // The cast needs the combo items to be KeyValuePair<ClubStatus, string>; any other item
        // type throws here, after the nation edits have already been written.
        statusSelection.item = (KeyValuePair<ClubStatus, string>)this.cmbClubStatus.SelectedItem;
        this.cList.ForEach(statusSelection.ApplyStatus);
       }
       // Reputation and morale skip on values of zero or below, while most other club fields below
       // skip only on exactly zero.
       F_2 = this.txtClubReputationL.Value <= 0;
       if (!F_2)
       {
        foreach (Club club in this.cList)
        {
         // Teams[0] is read only when NumberOfAffiliatedClubs is at least 1, so clubs with a count
         // below 1 keep their reputation and the index is never reached for them.
         F_2 = club.NumberOfAffiliatedClubs < 1;
         if (!F_2)
         {
          club.Teams[0].Reputation = (short)this.txtClubReputationL.Value;
         }
        }
       }
       // Corporate facilities are written only to clubs whose Finances is non-null and passes
       // IsValid(). The filtered clubs are copied with ToList before ForEach, and all other clubs
       // are left as they are.
       F_2 = this.txtClubCorpFacilitiesL.Value == 0;
       if (!F_2)
       {
        (
           from pl in this.cList
           where pl.Finances != null && pl.Finances.IsValid()
           select pl).ToList<Club>().ForEach((Club pl) =>
        {
         // The control value is narrowed to byte for the facility fields here and in the next four
         // steps.
         pl.Finances.CorporateFacilities = (byte)this.txtClubCorpFacilitiesL.Value;
        });
       }
       // Unlike the corporate facilities step, this step and the following club-field steps apply
       // to every club in cList without a Finances check.
       F_2 = this.txtClubTrainingFacilitiesL.Value == 0;
       if (!F_2)
       {
        this.cList.ForEach((Club pl) =>
        {
         pl.TrainingFacilities = (byte)this.txtClubTrainingFacilitiesL.Value;
        });
       }
       F_2 = this.txtClubYouthFacilitiesL.Value == 0;
       if (!F_2)
       {
        this.cList.ForEach((Club pl) =>
        {
         pl.JuniorCoaching = (byte)this.txtClubYouthFacilitiesL.Value;
        });
       }
       F_2 = this.txtClubYouthAcademyL.Value == 0;
       if (!F_2)
       {
        this.cList.ForEach((Club pl) =>
        {
         pl.YouthFacilities = (byte)this.txtClubYouthAcademyL.Value;
        });
       }
       F_2 = this.txtClubYouthRecruitmentL.Value == 0;
       if (!F_2)
       {
        this.cList.ForEach((Club pl) =>
        {
         pl.YouthRecruitment = (byte)this.txtClubYouthRecruitmentL.Value;
        });
       }
       F_2 = this.txtClubMoraleL.Value <= 0;
       if (!F_2)
       {
        this.cList.ForEach((Club pl) =>
        {
         pl.Morale = (byte)this.txtClubMoraleL.Value;
        });
       }
       // The three attendance values are assigned as read, without the byte narrowing used for the
       // facility fields.
       F_2 = this.txtClubAvgAttendanceL.Value == 0;
       if (!F_2)
       {
        this.cList.ForEach((Club pl) =>
        {
         pl.AverageAttendance = this.txtClubAvgAttendanceL.Value;
        });
       }
       F_2 = this.txtClubMinAttendanceL.Value == 0;
       if (!F_2)
       {
        this.cList.ForEach((Club pl) =>
        {
         pl.MinimumAttendance = this.txtClubMinAttendanceL.Value;
        });
       }
       F_2 = this.txtClubMaxAttendanceL.Value == 0;
       if (!F_2)
       {
        this.cList.ForEach((Club pl) =>
        {
         pl.MaximumAttendance = this.txtClubMaxAttendanceL.Value;
        });
       }
       // Capacity is set on the first team's stadium only when the club has at least one
       // affiliated entry and that stadium is not null; other clubs are skipped.
       F_2 = this.txtClubStadiumCapL.Value == 0;
       if (!F_2)
       {
        foreach (Club club2 in this.cList)
        {
         F_2 = club2.NumberOfAffiliatedClubs < 1 || club2.Teams[0].Stadium == null;
         if (!F_2)
         {
          club2.Teams[0].Stadium.Capacity = this.txtClubStadiumCapL.Value;
         }
        }
       }
       // Clubs with null Finances are skipped for all money fields and for the sugar daddy. Each
       // text box is parsed again for each club, so every club with finances gets the same values.
       foreach (Club club3 in this.cList)
       {
        F_2 = club3.Finances == null;
        if (!F_2)
        {
         int num;
         // num is reused for all four money fields. Text that isn't a whole number, is out of int
         // range, or is zero or negative leaves that field unchanged. For example, "2500000"
         // writes 2500000, while "abc" or "-5" writes nothing.
         F_2 = !int.TryParse(this.txtClubBalanceL.Text, out num) || num <= 0;
         if (!F_2)
         {
          club3.Finances.Balance = num;
         }
         F_2 = !int.TryParse(this.txtClubTransferSeasonL.Text, out num) || num <= 0;
         if (!F_2)
         {
          club3.Finances.SeasonTransferBudget = num;
         }
         F_2 = !int.TryParse(this.txtClubTransferRemainingL.Text, out num) || num <= 0;
         if (!F_2)
         {
          club3.Finances.RemainingTransferBudget = num;
         }
         F_2 = !int.TryParse(this.txtClubTransferWageBudgetL.Text, out num) || num <= 0;
         if (!F_2)
         {
          club3.Finances.WageBudget = num;
         }
         // Sugar daddy is applied only when a real entry is chosen; the blank entry 0 means no
         // change.
         F_2 = this.cmbSugarDaddy.SelectedIndex <= 0;
         if (!F_2)
         {
          // SelectedValue is the item's byte key (SelectedValuePath "Key").
          club3.Finances.SugarDaddy = (byte)this.cmbSugarDaddy.SelectedValue;
         }
        }
       }
       // Reached only after every step has run; the window is hidden, not closed, once the user
       // dismisses the message.
       MessageBox.Show(mainFrm.getString(gj.cig(-748125788)), mainFrm.getString(gj.cig(-748125711)), MessageBoxButton.OK, MessageBoxImage.Asterisk);
       base.Hide();
      }
     }
    }
    catch (Exception e)
    {
     // The error box is queued on the application dispatcher at Normal priority and not awaited,
     // so createErrorLog runs right away, usually before the box appears.
     Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Threading.DispatcherOperationCallback(delegate
     {
      MessageBox.Show(gj.cig(-748055408), gj.cig(-748055317), MessageBoxButton.OK, MessageBoxImage.Hand);
      return (null);
     }), (null));
     // Logs the caught exception after queuing the message; the window stays shown on this path.
     mainFrm.createErrorLog(e);
    }
   }
   finally
   {
    // Paired with startAnalyticsTiming above, so each call to this method records one timing span
    // whether it succeeds, returns early or fails.
    this.stopAnalyticsTiming();
   }
  }

  /// <summary>
  /// Walks a fixed list of attributes from corners to versatility. For each one it copies the
  /// control's Value into selection.min and its IncrementType into selection.incType, and when min
  /// is non-zero it applies that attribute at once. The list is passed by ref, but the shown code
  /// reads it and never reassigns it.
  /// </summary>
  void PlayerAttributesFilter(ref List<Player> result) {
   // One AttributeSelection is shared by every attribute step. Each ForEach finishes before min
   // and incType are overwritten for the next attribute, so every handler sees only its own
   // attribute's values.
   AttributeSelection selection = new AttributeSelection();
   // window is set once and is not changed by the attribute steps below.
   selection.window = this;
   // The attributes ChangeAttributeValue knows by name go to the same players.
   players = result;

   selection.min = this.txtCornerL.Value;
   selection.incType = this.txtCornerL.IncrementType;

   // Zero is the only skip value for attributes, so any non-zero value, including a negative one,
   // is applied with the control's increment type.
   bool flag = selection.min != 0;
   if (flag)
   {
    // ApplyCorners runs for each player in the list now, while selection still holds the corners
    // values.
    result.ForEach(selection.ApplyCorners);
   }

   selection.min = this.txtCrossingL.Value;
   selection.incType = this.txtCrossingL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    result.ForEach(selection.ApplyCrossing);
   }

   selection.min = this.txtDribblingL.Value;
   selection.incType = this.txtDribblingL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    result.ForEach(selection.ApplyDribbling);
   }

   selection.min = this.txtFinishingL.Value;
   selection.incType = this.txtFinishingL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    result.ForEach(selection.ApplyFinishing);
   }

   selection.min = this.txtFirstTouchL.Value;
   selection.incType = this.txtFirstTouchL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    result.ForEach(selection.ApplyFirstTouch);
   }

   selection.min = this.txtFreeKickL.Value;
   selection.incType = this.txtFreeKickL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    result.ForEach(selection.ApplyFreeKick);
   }

   selection.min = this.txtHeadingL.Value;
   selection.incType = this.txtHeadingL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    result.ForEach(selection.ApplyHeading);
   }

   selection.min = this.txtLongShotsL.Value;
   selection.incType = this.txtLongShotsL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    result.ForEach(selection.ApplyLongShots);
   }

   selection.min = this.txtLongThrowsL.Value;
   selection.incType = this.txtLongThrowsL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    // From long throws through pressure, the attribute is named by a string key and
    // ChangeAttributeValue works on the players field set above; selection only carries the value
    // and increment type.
    ChangeAttributeValue("longthrows", selection.min, selection.incType);
   }

   selection.min = this.txtMarkingL.Value;
   selection.incType = this.txtMarkingL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    // The key strings must match the names ChangeAttributeValue looks up. Their spelling and
    // casing vary, for example "penaltyTaking" against "workrate", so each key has to be kept as
    // it is.
    ChangeAttributeValue("marking", selection.min, selection.incType);
   }

   selection.min = this.txtPassingL.Value;
   selection.incType = this.txtPassingL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("passing", selection.min, selection.incType);
   }

   selection.min = this.txtPenaltyL.Value;
   selection.incType = this.txtPenaltyL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("penaltyTaking", selection.min, selection.incType);
   }

   selection.min = this.txtTacklingL.Value;
   selection.incType = this.txtTacklingL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("tackling", selection.min, selection.incType);
   }

   selection.min = this.txtTechniqueL.Value;
   selection.incType = this.txtTechniqueL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("technique", selection.min, selection.incType);
   }

   selection.min = this.txtAerialAbL.Value;
   selection.incType = this.txtAerialAbL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    // The block from aerial ability through throwing covers the goalkeeping set, all through the
    // same named-key call with each control's own value and increment type.
    ChangeAttributeValue("aerialAbility", selection.min, selection.incType);
   }

   selection.min = this.txtCommandOfAreaL.Value;
   selection.incType = this.txtCommandOfAreaL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("commandOfArea", selection.min, selection.incType);
   }

   selection.min = this.txtCommunicationL.Value;
   selection.incType = this.txtCommunicationL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("communication", selection.min, selection.incType);
   }

   selection.min = this.txtEccentricityL.Value;
   selection.incType = this.txtEccentricityL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("eccentricity", selection.min, selection.incType);
   }

   selection.min = this.txtHandlingL.Value;
   selection.incType = this.txtHandlingL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("handling", selection.min, selection.incType);
   }

   selection.min = this.txtKickingL.Value;
   selection.incType = this.txtKickingL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("kicking", selection.min, selection.incType);
   }

   selection.min = this.txtOneOnOnesL.Value;
   selection.incType = this.txtOneOnOnesL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("oneOnOnes", selection.min, selection.incType);
   }

   selection.min = this.txtReflexesL.Value;
   selection.incType = this.txtReflexesL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("reflexes", selection.min, selection.incType);
   }

   selection.min = this.txtRushingOutL.Value;
   selection.incType = this.txtRushingOutL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("rushingOut", selection.min, selection.incType);
   }

   selection.min = this.txtTendencyPunchL.Value;
   selection.incType = this.txtTendencyPunchL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("tendencyToPunch", selection.min, selection.incType);
   }

   selection.min = this.txtThrowingL.Value;
   selection.incType = this.txtThrowingL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("throwing", selection.min, selection.incType);
   }

   // Mental attributes from aggression through work rate follow, again by named key, with zero
   // meaning leave unchanged.
   selection.min = this.txtAggressionL.Value;
   selection.incType = this.txtAggressionL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("aggression", selection.min, selection.incType);
   }

   selection.min = this.txtAnticipationL.Value;
   selection.incType = this.txtAnticipationL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("anticipation", selection.min, selection.incType);
   }

   selection.min = this.txtBraveryL.Value;
   selection.incType = this.txtBraveryL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("bravery", selection.min, selection.incType);
   }

   selection.min = this.txtComposureL.Value;
   selection.incType = this.txtComposureL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("composure", selection.min, selection.incType);
   }

   selection.min = this.txtConcentrationL.Value;
   selection.incType = this.txtConcentrationL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("concentration", selection.min, selection.incType);
   }

   selection.min = this.txtCreativityL.Value;
   selection.incType = this.txtCreativityL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("creativity", selection.min, selection.incType);
   }

   selection.min = this.txtDecisionsL.Value;
   selection.incType = this.txtDecisionsL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("decisions", selection.min, selection.incType);
   }

   selection.min = this.txtDeterminationL.Value;
   selection.incType = this.txtDeterminationL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("determination", selection.min, selection.incType);
   }

   selection.min = this.txtFlairL.Value;
   selection.incType = this.txtFlairL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("flair", selection.min, selection.incType);
   }

   selection.min = this.txtInfluenceL.Value;
   selection.incType = this.txtInfluenceL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("influence", selection.min, selection.incType);
   }

   selection.min = this.txtOffTheBallL.Value;
   selection.incType = this.txtOffTheBallL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("offTheBall", selection.min, selection.incType);
   }

   selection.min = this.txtPositioningL.Value;
   selection.incType = this.txtPositioningL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("positioning", selection.min, selection.incType);
   }

   selection.min = this.txtTeamWorkL.Value;
   selection.incType = this.txtTeamWorkL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("teamwork", selection.min, selection.incType);
   }

   selection.min = this.txtWorkRateL.Value;
   selection.incType = this.txtWorkRateL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("workrate", selection.min, selection.incType);
   }

   // Adaptability, ambition, controversy, loyalty and pressure also use named keys, and pressure
   // is the last attribute that goes through ChangeAttributeValue.
   selection.min = this.txtAdaptabilityL.Value;
   selection.incType = this.txtAdaptabilityL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("adaptability", selection.min, selection.incType);
   }

   selection.min = this.txtAmbitionL.Value;
   selection.incType = this.txtAmbitionL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("ambition", selection.min, selection.incType);
   }

   selection.min = this.txtControversyL.Value;
   selection.incType = this.txtControversyL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("controversy", selection.min, selection.incType);
   }

   selection.min = this.txtLoyaltyL.Value;
   selection.incType = this.txtLoyaltyL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("loyalty", selection.min, selection.incType);
   }

   selection.min = this.txtPressureL.Value;
   selection.incType = this.txtPressureL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    ChangeAttributeValue("pressure", selection.min, selection.incType);
   }

   selection.min = this.txtProfessionalL.Value;
   selection.incType = this.txtProfessionalL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    // From professionalism onward the shared selection handlers are used again, applied to each
    // player in result.
    result.ForEach(selection.ApplyProfessionalism);
   }

   selection.min = this.txtSportsmanshipL.Value;
   selection.incType = this.txtSportsmanshipL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    result.ForEach(selection.ApplySportsmanship);
   }

   selection.min = this.txtTemperamentL.Value;
   selection.incType = this.txtTemperamentL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    result.ForEach(selection.ApplyTemperament);
   }

   // Physical attributes from acceleration through strength are applied through the matching
   // per-player handlers.
   selection.min = this.txtAccelerationL.Value;
   selection.incType = this.txtAccelerationL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    result.ForEach(selection.ApplyAcceleration);
   }

   selection.min = this.txtAgilityL.Value;
   selection.incType = this.txtAgilityL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    result.ForEach(selection.ApplyAgility);
   }

   selection.min = this.txtBalanceL.Value;
   selection.incType = this.txtBalanceL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    result.ForEach(selection.ApplyBalance);
   }

   selection.min = this.txtJumpingL.Value;
   selection.incType = this.txtJumpingL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    result.ForEach(selection.ApplyJumping);
   }

   // The left and right foot values are separate steps, so either foot can be changed alone.
   selection.min = this.txtLeftFootL.Value;
   selection.incType = this.txtLeftFootL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    result.ForEach(selection.ApplyLeftFoot);
   }

   selection.min = this.txtRightFootL.Value;
   selection.incType = this.txtRightFootL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    result.ForEach(selection.ApplyRightFoot);
   }

   selection.min = this.txtNaturalFitnessL.Value;
   selection.incType = this.txtNaturalFitnessL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    result.ForEach(selection.ApplyNaturalFitness);
   }

   selection.min = this.txtPaceL.Value;
   selection.incType = this.txtPaceL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    result.ForEach(selection.ApplyPace);
   }

   // The control named txtStamiaL feeds ApplyStamina.
   selection.min = this.txtStamiaL.Value;
   selection.incType = this.txtStamiaL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    result.ForEach(selection.ApplyStamina);
   }

   selection.min = this.txtStrengthL.Value;
   selection.incType = this.txtStrengthL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    result.ForEach(selection.ApplyStrength);
   }

   // The hidden attributes, consistency through versatility, follow the same pattern through their
   // handlers.
   selection.min = this.txtConsistencyL.Value;
   selection.incType = this.txtConsistencyL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    result.ForEach(selection.ApplyConsistency);
   }

   selection.min = this.txtDirtinessL.Value;
   selection.incType = this.txtDirtinessL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    result.ForEach(selection.ApplyDirtiness);
   }

   selection.min = this.txtImpMatchesL.Value;
   selection.incType = this.txtImpMatchesL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    result.ForEach(selection.ApplyImportantMatches);
   }

   selection.min = this.txtInjuryPronL.Value;
   selection.incType = this.txtInjuryPronL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    result.ForEach(selection.ApplyInjuryProneness);
   }

   // Versatility is the last step, and the method returns after it with no summary or message;
   // reporting is left to the caller.
   selection.min = this.txtVersatilityL.Value;
   selection.incType = this.txtVersatilityL.IncrementType;

   flag = (selection.min != 0);
   if (flag)
   {
    result.ForEach(selection.ApplyVersatility);
   }
  }
 }
}
