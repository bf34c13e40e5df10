/*
 * Narrows search results for players, staff and clubs by replacing one of three shared lists
 * (getPlayers, getStaff, getClubs) with a filtered copy, based on the state of the window's
 * controls. Each method reads its bounds or selection when called and keeps only the matching
 * entries. Calling several in sequence therefore combines their conditions, each one working on
 * what the earlier calls left. Numeric filters use insideRange or an inline inclusive comparison.
 * Selection filters loop over a combo box's items and act only on the one equal to SelectedItem,
 * so no selection leaves the list as it was.
 */
using AvalonDock;
using FMRTE_Framework;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Importing;
using FMRTE_Framework.Importing.Data;
using FMRTE_Framework.Scouting;
using FMRTEv3.Controls.Images.io;
using FMRTEv3.windows.Übersetzung;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace WelnoRia.windows
{
	/// <summary>
	/// Interaktionslogik für wnd_serach.xaml
	/// </summary>
	public partial class wnd_serach : Window
	{
        #region Players
        /// <summary>
        /// Keeps players with a contract whose weekly wage lies between the wage control's Minimum
        /// and its current Value, both ends included. For example, Minimum 0 and Value 5000 keep a
        /// wage of 5000 and drop 5001. HasContract is tested before Contract is read, so players
        /// without a contract are dropped rather than dereferenced.
        /// </summary>
        private void doA3()
        {
            int valL = (int)txtContInc_PL.Minimum;
            int valH = (int)txtContInc_PL.Value;
            // Wrapping the query in new List runs it at once, so the shared list holds a finished
            // snapshot and later changes to the controls do not alter it.
            getPlayers = new List<Player>(getPlayers.Where((pl) => pl.HasContract && pl.Contract.WagePerWeek >= valL && pl.Contract.WagePerWeek <= valH));
        }
        /// <summary>
        /// Uses the same inclusive Minimum-to-Value window as the wage filter, applied to the
        /// player's Value. No contract field is read, so players without a contract can still pass.
        /// </summary>
        private void doA6()
        {
            int valL = (int)txtCurVal_PL.Minimum;
            int valH = (int)txtCurVal_PL.Value;
            getPlayers = new List<Player>(getPlayers.Where((pl) => pl.Value >= valL && pl.Value <= valH));
        }
        /// <summary>
        /// Applies the inclusive Minimum-to-Value window to AskValue.
        /// </summary>
        private void doA8()
        {
            int valL = (int)txtDesFee_PL.Minimum;
            int valH = (int)txtDesFee_PL.Value;
            getPlayers = new List<Player>(getPlayers.Where((pl) => pl.AskValue >= valL && pl.AskValue <= valH));
        }
        /// <summary>
        /// Walks every item, but only the entry equal to SelectedItem applies the filter.
        /// KeyValuePair equality compares both the nation key and its display text, and with
        /// nothing selected no item matches.
        /// </summary>
        private void doA9()
        {
            foreach (KeyValuePair<Nation, string> item in cmbNat_PL.Items)
            {
                if (!item.Equals(cmbNat_PL.SelectedItem))
                    continue;
                Nation nationN = item.Key;
                // A player passes if any entry of NationalitiesList carries the selected nation's
                // ID, so holders of a further nationality are kept too. Null entries in that list
                // are skipped instead of throwing, and matching is by ID rather than by reference.
                getPlayers = new List<Player>(getPlayers.Where((pl) => pl.NationalitiesList.Exists((nat) => nat != null && nat.ID == nationN.ID)));
            }
        }
        /// <summary>
        /// Filters on the contract's TeamStatus for the selected entry, unless its display text is
        /// exactly "Any status", which leaves the list untouched. Whenever a real status is chosen,
        /// players without a contract are dropped.
        /// </summary>
        private void doA10()
        {
            // The lambda captures item. Each foreach iteration has its own variable, and the list
            // constructor runs the query before the loop moves on.
            foreach (KeyValuePair<TeamStatus, string> item in cmb_Contract_PL.Items)
            if (item.Equals(cmb_Contract_PL.SelectedItem) && item.Value != "Any status")
                getPlayers = new List<Player>(getPlayers.Where((pl) => pl.HasContract && pl.Contract.TeamStatus == item.Key));
        }
        /// <summary>
        /// Unlike the nationality filter above, this matches only the single Nation property by ID
        /// and ignores any further nationalities. Players with a null Nation are dropped.
        /// </summary>
        private void doA11()
        {
            foreach (KeyValuePair<Nation, string> item in cmbPContNation_PL.Items)
            {
                if (!item.Equals(cmbPContNation_PL.SelectedItem))
                    continue;
                Nation nationN = item.Key;
                getPlayers = new List<Player>(getPlayers.Where((pl) => pl.Nation != null && pl.Nation.ID == nationN.ID));
            }
        }
        /// <summary>
        /// Keeps players whose contract has at least one SellOnFee clause with a value inside the
        /// inclusive Minimum-to-Value window. A null Contract or a null clause list excludes the
        /// player before Exists is called.
        /// </summary>
        private void doA12()
        {
            int valL = (int)txtSellOnFee_PL.Minimum;
            int valH = (int)txtSellOnFee_PL.Value;
            getPlayers = new List<Player>(getPlayers.Where((pl) => pl.Contract != null && pl.Contract.Clausules != null && pl.Contract.Clausules.Exists((c) => c.Type == ClausuleType.SellOnFee && c.Value >= valL && c.Value <= valH)));
        }
        /// <summary>
        /// Applies the same clause test as the sell-on filter, for NonPromotionRelease clauses.
        /// </summary>
        private void doA13()
        {
            int valL = (int)txtNonPromRel_PL.Minimum;
            int valH = (int)txtNonPromRel_PL.Value;
            getPlayers = new List<Player>(getPlayers.Where((pl) => pl.Contract != null && pl.Contract.Clausules != null && pl.Contract.Clausules.Exists((c) => c.Type == ClausuleType.NonPromotionRelease && c.Value >= valL && c.Value <= valH)));
        }
        /// <summary>
        /// Applies the same clause test, for RelegationRelease clauses.
        /// </summary>
        private void doA14()
        {
            int valL = (int)txtRelegRel_PL.Minimum;
            int valH = (int)txtRelegRel_PL.Value;
            getPlayers = new List<Player>(getPlayers.Where((pl) => pl.Contract != null && pl.Contract.Clausules != null && pl.Contract.Clausules.Exists((c) => c.Type == ClausuleType.RelegationRelease && c.Value >= valL && c.Value <= valH)));
        }
        /// <summary>
        /// Matches a PromotionWageRisePercentage clause only when its value equals the control's
        /// Minimum exactly; Value is not read. For example, Minimum 10 keeps a clause of 10 and
        /// drops one of 15.
        /// </summary>
        private void doA15()
        {
            int valL = (int)txtPromPerc_PL.Minimum;
            getPlayers = new List<Player>(getPlayers.Where((pl) => pl.Contract != null && pl.Contract.Clausules != null && pl.Contract.Clausules.Exists((c) => c.Type == ClausuleType.PromotionWageRisePercentage && c.Value == valL)));
        }
        /// <summary>
        /// Uses an exact match on Minimum, like the promotion percentage filter, for
        /// RelegationWageDropPercentage clauses.
        /// </summary>
        private void doA16()
        {
            int valL = (int)txtRelPerc_PL.Minimum;
            getPlayers = new List<Player>(getPlayers.Where((pl) => pl.Contract != null && pl.Contract.Clausules != null && pl.Contract.Clausules.Exists((c) => c.Type == ClausuleType.RelegationWageDropPercentage && c.Value == valL)));
        }
        /// <summary>
        /// Uses an exact match on Minimum for YearlyWageRisePercentage clauses.
        /// </summary>
        private void doA17()
        {
            int valL = (int)txtYearlyWageRise_PL.Minimum;
            getPlayers = new List<Player>(getPlayers.Where((pl) => pl.Contract != null && pl.Contract.Clausules != null && pl.Contract.Clausules.Exists((c) => c.Type == ClausuleType.YearlyWageRisePercentage && c.Value == valL)));
        }
        /// <summary>
        /// Filters players on a single attribute, chosen by the string key in
        /// cmbPlayerAttrs.SelectedValue.
        /// </summary>
        private void doAttributes_PL()
        {
            // The bounds are read before the visibility and selection checks but used only after
            // them. They may be given in either order, since insideRange sorts them.
            int min = (int)txtPlayersAttrL.Value;
            int max = (int)txtPlayersAttrH.Value;

            // While the picker is hidden, the attribute filter is off and the list is left
            // unchanged.
            if (cmbPlayerAttrs.Visibility != Visibility.Visible)
                return;

            // SelectedValue is cast to string, so the picker must supply string values; any other
            // type would throw at this cast.
            var attr = (string)cmbPlayerAttrs.SelectedValue;

            if (attr == null)
                return;

            // The chain compares the key against fixed strings in order and picks the matching
            // attribute group (technical, goalkeeper, mental, personality, physical, hidden) and
            // its field. Keys must match SelectedValue exactly, case included, spelled as they
            // appear here. An unknown key reaches the last branch and keeps getPlayers as it is.
            // Example: key "pace" with min 15 and max 12 keeps players whose
            // PhysicalAttributes.Pace is 12 through 15.
            getPlayers = attr == "corners" ? getPlayers.Where((pl) => insideRange(pl.TechnicalAttributes.Corners, min, max)).ToList() :
                attr == "crossing" ? getPlayers.Where((pl) => insideRange(pl.TechnicalAttributes.Crossing, min, max)).ToList() :
                attr == "dribbling"
                ? getPlayers.Where((pl) => insideRange(pl.TechnicalAttributes.Dribbling, min, max)).ToList()
                : attr == "finishing"
                ? getPlayers.Where((pl) => insideRange(pl.TechnicalAttributes.Finishing, min, max)).ToList()
                : attr == "firstTouch"
                ? getPlayers.Where((pl) => insideRange(pl.TechnicalAttributes.FirstTouch, min, max)).ToList()
                : attr == "freekicks"
                ? getPlayers.Where((pl) => insideRange(pl.TechnicalAttributes.Freekicks, min, max)).ToList()
                : attr == "heading"
                ? getPlayers.Where((pl) => insideRange(pl.TechnicalAttributes.Heading, min, max)).ToList()
                : attr == "longShots"
                ? getPlayers.Where((pl) => insideRange(pl.TechnicalAttributes.LongShots, min, max)).ToList()
                : attr == "longthrows"
                ? getPlayers.Where((pl) => insideRange(pl.TechnicalAttributes.Longthrows, min, max)).ToList()
                : attr == "marking"
                ? getPlayers.Where((pl) => insideRange(pl.TechnicalAttributes.Marking, min, max)).ToList()
                : attr == "passing"
                ? getPlayers.Where((pl) => insideRange(pl.TechnicalAttributes.Passing, min, max)).ToList()
                : attr == "penaltyTaking"
                ? getPlayers.Where((pl) => insideRange(pl.TechnicalAttributes.PenaltyTaking, min, max)).ToList()
                : attr == "tackling"
                ? getPlayers.Where((pl) => insideRange(pl.TechnicalAttributes.Tackling, min, max)).ToList()
                : attr == "technique"
                ? getPlayers.Where((pl) => insideRange(pl.TechnicalAttributes.Technique, min, max)).ToList()
                : attr == "aerialAbility"
                ? getPlayers.Where((pl) => insideRange(pl.GoalKeeperAttributes.AerialAbility, min, max)).ToList()
                : attr == "commandOfArea"
                ? getPlayers.Where((pl) => insideRange(pl.GoalKeeperAttributes.CommandOfArea, min, max)).ToList()
                : attr == "communication"
                ? getPlayers.Where((pl) => insideRange(pl.GoalKeeperAttributes.Communication, min, max)).ToList()
                : attr == "eccentricity"
                ? getPlayers.Where((pl) => insideRange(pl.GoalKeeperAttributes.Eccentricity, min, max)).ToList()
                : attr == "handling"
                ? getPlayers.Where((pl) => insideRange(pl.GoalKeeperAttributes.Handling, min, max)).ToList()
                : attr == "kicking"
                ? getPlayers.Where((pl) => insideRange(pl.GoalKeeperAttributes.Kicking, min, max)).ToList()
                : attr == "oneOnOnes"
                ? getPlayers.Where((pl) => insideRange(pl.GoalKeeperAttributes.OneOnOnes, min, max)).ToList()
                : attr == "reflexes"
                ? getPlayers.Where((pl) => insideRange(pl.GoalKeeperAttributes.Reflexes, min, max)).ToList()
                : attr == "rushingOut"
                ? getPlayers.Where((pl) => insideRange(pl.GoalKeeperAttributes.RushingOut, min, max)).ToList()
                : attr == "tendencyToPunch"
                ? getPlayers.Where((pl) => insideRange(pl.GoalKeeperAttributes.TendencyToPunch, min, max)).ToList()
                : attr == "throwing"
                ? getPlayers.Where((pl) => insideRange(pl.GoalKeeperAttributes.Throwing, min, max)).ToList()
                : attr == "aggression"
                ? getPlayers.Where((pl) => insideRange(pl.MentalAttributes.Aggression, min, max)).ToList()
                : attr == "anticipation"
                ? getPlayers.Where((pl) => insideRange(pl.MentalAttributes.Anticipation, min, max)).ToList()
                : attr == "bravery"
                ? getPlayers.Where((pl) => insideRange(pl.MentalAttributes.Bravery, min, max)).ToList()
                : attr == "composure"
                ? getPlayers.Where((pl) => insideRange(pl.MentalAttributes.Composure, min, max)).ToList()
                : attr == "concentration"
                ? getPlayers.Where((pl) => insideRange(pl.MentalAttributes.Concentration, min, max)).ToList()
                : attr == "creativity"
                ? getPlayers.Where((pl) => insideRange(pl.MentalAttributes.Creativity, min, max)).ToList()
                : attr == "decisions"
                ? getPlayers.Where((pl) => insideRange(pl.MentalAttributes.Decisions, min, max)).ToList()
                : attr == "determination"
                ? getPlayers.Where((pl) => insideRange(pl.MentalAttributes.Determination, min, max)).ToList()
                : attr == "flair"
                ? getPlayers.Where((pl) => insideRange(pl.MentalAttributes.Flair, min, max)).ToList()
                : attr == "influence"
                ? getPlayers.Where((pl) => insideRange(pl.MentalAttributes.Influence, min, max)).ToList()
                : attr == "offTheBall"
                ? getPlayers.Where((pl) => insideRange(pl.MentalAttributes.OffTheBall, min, max)).ToList()
                : attr == "positioning"
                ? getPlayers.Where((pl) => insideRange(pl.MentalAttributes.Positioning, min, max)).ToList()
                : attr == "teamwork"
                ? getPlayers.Where((pl) => insideRange(pl.MentalAttributes.Teamwork, min, max)).ToList()
                : attr == "workrate"
                ? getPlayers.Where((pl) => insideRange(pl.MentalAttributes.Workrate, min, max)).ToList()
                : attr == "adaptability"
                ? getPlayers.Where((pl) => insideRange(pl.PersonalityAttributes.Adaptability, min, max)).ToList()
                : attr == "ambition"
                ? getPlayers.Where((pl) => insideRange(pl.PersonalityAttributes.Ambition, min, max)).ToList()
                : attr == "controversy"
                ? getPlayers.Where((pl) => insideRange(pl.PersonalityAttributes.Controversy, min, max)).ToList()
                : attr == "loyalty"
                ? getPlayers.Where((pl) => insideRange(pl.PersonalityAttributes.Loyalty, min, max)).ToList()
                : attr == "pressure"
                ? getPlayers.Where((pl) => insideRange(pl.PersonalityAttributes.Pressure, min, max)).ToList()
                : attr == "professional"
                ? getPlayers.Where((pl) => insideRange(pl.PersonalityAttributes.Professional, min, max)).ToList()
                : attr == "sportmanship"
                ? getPlayers.Where((pl) => insideRange(pl.PersonalityAttributes.Sportsmanship, min, max)).ToList()
                : attr == "temperament"
                ? getPlayers.Where((pl) => insideRange(pl.PersonalityAttributes.Temperament, min, max)).ToList()
                : attr == "acceleration"
                ? getPlayers.Where((pl) => insideRange(pl.PhysicalAttributes.Acceleration, min, max)).ToList()
                : attr == "agility"
                ? getPlayers.Where((pl) => insideRange(pl.PhysicalAttributes.Agility, min, max)).ToList()
                : attr == "balance"
                ? getPlayers.Where((pl) => insideRange(pl.PhysicalAttributes.Balance, min, max)).ToList()
                : attr == "jumping"
                ? getPlayers.Where((pl) => insideRange(pl.PhysicalAttributes.Jumping, min, max)).ToList()
                : attr == "leftFoot"
                ? getPlayers.Where((pl) => insideRange(pl.PhysicalAttributes.LeftFoot, min, max)).ToList()
                : attr == "rightFoot"
                ? getPlayers.Where((pl) => insideRange(pl.PhysicalAttributes.RightFoot, min, max)).ToList()
                : attr == "naturalFitness"
                ? getPlayers.Where((pl) => insideRange(pl.PhysicalAttributes.NaturalFitness, min, max)).ToList()
                : attr == "pace"
                ? getPlayers.Where((pl) => insideRange(pl.PhysicalAttributes.Pace, min, max)).ToList()
                : attr == "stamina"
                ? getPlayers.Where((pl) => insideRange(pl.PhysicalAttributes.Stamina, min, max)).ToList()
                : attr == "strength"
                ? getPlayers.Where((pl) => insideRange(pl.PhysicalAttributes.Strength, min, max)).ToList()
                : attr == "consitency"
                ? getPlayers.Where((pl) => insideRange(pl.HiddenAttributes.Consistency, min, max)).ToList()
                : attr == "dirtiness"
                ? getPlayers.Where((pl) => insideRange(pl.HiddenAttributes.Dirtiness, min, max)).ToList()
                : attr == "importantMatches"
                ? getPlayers.Where((pl) => insideRange(pl.HiddenAttributes.ImportantMatches, min, max)).ToList()
                : attr == "injuryProness"
                ? getPlayers.Where((pl) => insideRange(pl.HiddenAttributes.InjuryProness, min, max)).ToList()
                : attr == "versatility"
                ? getPlayers.Where((pl) => insideRange(pl.HiddenAttributes.Versatility, min, max)).ToList()
                : getPlayers;
        }
        #endregion
        #region Staff
        /// <summary>
        /// Applies two filters in a row. The first is the inclusive wage window from Minimum to
        /// Value, which drops staff without a contract; the second is the selected job type.
        /// </summary>
        private void doA3_S()
        {
            int valL = (int)txtContInc_S.Minimum;
            int valH = (int)txtContInc_S.Value;
            // HasContract is tested first, so Contract is only read for staff who have one.
            getStaff = new List<Staff>(getStaff.Where((pl) => pl.HasContract && pl.Contract.WagePerWeek >= valL && pl.Contract.WagePerWeek <= valH));
            // The job filter is skipped when the selected entry's text is "Any Position".
            // Otherwise a staff member is kept if either Job or the contract's JobType equals the
            // chosen key; a match on either field is enough.
            foreach (KeyValuePair<JobType, string> item in cmbPos_S.Items)
                if (item.Equals(cmbPos_S.SelectedItem) && item.Value != "Any Position")
                    getStaff = new List<Staff>(getStaff.Where((pl) => pl.Job == item.Key || (pl.HasContract && pl.Contract != null && pl.Contract.JobType == item.Key)));
        }
        /// <summary>
        /// Matches the staff member's single Nation by ID, for the selected entry only. A null
        /// Nation excludes the staff member.
        /// </summary>
        private void doA9_S()
        {
            foreach (KeyValuePair<Nation, string> item in cmbNat_S.Items)
            {
                if (!item.Equals(cmbNat_S.SelectedItem))
                    continue;
                Nation nationN = item.Key;
                getStaff = new List<Staff>(getStaff.Where((pl) => pl.Nation != null && pl.Nation.ID == nationN.ID));
            }
        }
        /// <summary>
        /// Follows the same pattern as the player attribute filter. The bounds are read first, a
        /// hidden picker or null selection leaves getStaff unchanged, and the key picks one
        /// attribute.
        /// </summary>
        private void doAttributes_S()
        {
            int min = (int)txtStaffAttrL_S.Value;
            int max = (int)txtStaffAttrH_S.Value;

            if (cmbStaffAttrs_S.Visibility != Visibility.Visible)
                return;

            var attr = (string)cmbStaffAttrs_S.SelectedValue;

            if (attr == null)
                return;
            // Keys are grouped by attribute set: chairman, roles, non-tactical, tactical, staff
            // mental, coaching and personality. Keys that look alike can point to different
            // fields: "attacking" reads TacticalAttributes, "attacking_C" reads
            // CoachingAttributes, and "determination" reads StaffMentalAttributes. An unmatched
            // key returns getStaff unchanged.
            getStaff = attr == "business" ? getStaff.Where((pl) => insideRange(pl.ChairmanAttributes.Business, min, max)).ToList() :
                attr == "interference" ? getStaff.Where((pl) => insideRange(pl.ChairmanAttributes.Interference, min, max)).ToList() :
                attr == "patience" ? getStaff.Where((pl) => insideRange(pl.ChairmanAttributes.Patience, min, max)).ToList() :
                attr == "resources" ? getStaff.Where((pl) => insideRange(pl.ChairmanAttributes.Resources, min, max)).ToList() :

                attr == "assistant" ? getStaff.Where((pl) => insideRange(pl.RolesAttributes.AssistantManager, min, max)).ToList() :
                attr == "coach" ? getStaff.Where((pl) => insideRange(pl.RolesAttributes.Coach, min, max)).ToList() :
                attr == "fitnessCoach" ? getStaff.Where((pl) => insideRange(pl.RolesAttributes.FitnessCoach, min, max)).ToList() :
                attr == "gkCoach" ? getStaff.Where((pl) => insideRange(pl.RolesAttributes.GoalkeepingCoach, min, max)).ToList() :
                attr == "manager" ? getStaff.Where((pl) => insideRange(pl.RolesAttributes.Manager, min, max)).ToList() :
                attr == "physio" ? getStaff.Where((pl) => insideRange(pl.RolesAttributes.Physio, min, max)).ToList() :
                attr == "scout" ? getStaff.Where((pl) => insideRange(pl.RolesAttributes.Scout, min, max)).ToList() :

                attr == "buyingPlayers" ? getStaff.Where((pl) => insideRange(pl.NonTacticalAttributes.BuyingPlayers, min, max)).ToList() :
                attr == "hardnessOfTraining" ? getStaff.Where((pl) => insideRange(pl.NonTacticalAttributes.HardnessOfTraining, min, max)).ToList() :
                attr == "mindGames" ? getStaff.Where((pl) => insideRange(pl.NonTacticalAttributes.MindGames, min, max)).ToList() :
                attr == "squadRotation" ? getStaff.Where((pl) => insideRange(pl.NonTacticalAttributes.SquadRotation, min, max)).ToList() :

                attr == "attacking" ? getStaff.Where((pl) => insideRange(pl.TacticalAttributes.Attacking, min, max)).ToList() :
                attr == "depth" ? getStaff.Where((pl) => insideRange(pl.TacticalAttributes.Depth, min, max)).ToList() :
                attr == "directness" ? getStaff.Where((pl) => insideRange(pl.TacticalAttributes.Directness, min, max)).ToList() :
                attr == "flamboyancy" ? getStaff.Where((pl) => insideRange(pl.TacticalAttributes.Flamboyancy, min, max)).ToList() :
                attr == "flexibility" ? getStaff.Where((pl) => insideRange(pl.TacticalAttributes.Flexibility, min, max)).ToList() :
                attr == "freeRoles" ? getStaff.Where((pl) => insideRange(pl.TacticalAttributes.FreeRoles, min, max)).ToList() :
                attr == "markingByMen" ? getStaff.Where((pl) => insideRange(pl.TacticalAttributes.Marking, min, max)).ToList() :
                attr == "offside" ? getStaff.Where((pl) => insideRange(pl.TacticalAttributes.OffSide, min, max)).ToList() :
                attr == "pressing" ? getStaff.Where((pl) => insideRange(pl.TacticalAttributes.Pressing, min, max)).ToList() :
                attr == "sittingBack" ? getStaff.Where((pl) => insideRange(pl.TacticalAttributes.SittingBack, min, max)).ToList() :
                attr == "tempo" ? getStaff.Where((pl) => insideRange(pl.TacticalAttributes.Tempo, min, max)).ToList() :
                attr == "useOfPlaymaker" ? getStaff.Where((pl) => insideRange(pl.TacticalAttributes.UseOfPlaymaker, min, max)).ToList() :
                attr == "useOfSubs" ? getStaff.Where((pl) => insideRange(pl.TacticalAttributes.UseOfSubstitutions, min, max)).ToList() :
                attr == "width" ? getStaff.Where((pl) => insideRange(pl.TacticalAttributes.Width, min, max)).ToList() :

                attr == "determination" ? getStaff.Where((pl) => insideRange(pl.StaffMentalAttributes.Determination, min, max)).ToList() :
                attr == "jpa" ? getStaff.Where((pl) => insideRange(pl.StaffMentalAttributes.JudgingPlayerAbility, min, max)).ToList() :
                attr == "jpp" ? getStaff.Where((pl) => insideRange(pl.StaffMentalAttributes.JudgingPlayerPotential, min, max)).ToList() :
                attr == "levelOfDiscipline" ? getStaff.Where((pl) => insideRange(pl.StaffMentalAttributes.LevelOfDiscipline, min, max)).ToList() :
                attr == "motivating" ? getStaff.Where((pl) => insideRange(pl.StaffMentalAttributes.Motivating, min, max)).ToList() :
                attr == "physiotherapy" ? getStaff.Where((pl) => insideRange(pl.StaffMentalAttributes.Physiotherapy, min, max)).ToList() :
                attr == "tacticalKnowledge" ? getStaff.Where((pl) => insideRange(pl.StaffMentalAttributes.TacticalKnowledge, min, max)).ToList() :

                attr == "attacking_C" ? getStaff.Where((pl) => insideRange(pl.CoachingAttributes.Attacking, min, max)).ToList() :
                attr == "defending" ? getStaff.Where((pl) => insideRange(pl.CoachingAttributes.Defending, min, max)).ToList() :
                attr == "fitness" ? getStaff.Where((pl) => insideRange(pl.CoachingAttributes.Fitness, min, max)).ToList() :
                attr == "goalkeepers" ? getStaff.Where((pl) => insideRange(pl.CoachingAttributes.Goalkeepers, min, max)).ToList() :
                attr == "manManagment" ? getStaff.Where((pl) => insideRange(pl.CoachingAttributes.ManManagement, min, max)).ToList() :
                attr == "mental" ? getStaff.Where((pl) => insideRange(pl.CoachingAttributes.Mental, min, max)).ToList() :
                attr == "player" ? getStaff.Where((pl) => insideRange(pl.CoachingAttributes.Player, min, max)).ToList() :
                attr == "tactical" ? getStaff.Where((pl) => insideRange(pl.CoachingAttributes.Tactical, min, max)).ToList() :
                attr == "technical" ? getStaff.Where((pl) => insideRange(pl.CoachingAttributes.Technical, min, max)).ToList() :
                attr == "wwy" ? getStaff.Where((pl) => insideRange(pl.CoachingAttributes.WorkingWithYoungsters, min, max)).ToList() :

                attr == "adaptability" ? getStaff.Where((pl) => insideRange(pl.StaffPersonality.Adaptability, min, max)).ToList() :
                attr == "ambition" ? getStaff.Where((pl) => insideRange(pl.StaffPersonality.Ambition, min, max)).ToList() :
                attr == "controversy" ? getStaff.Where((pl) => insideRange(pl.StaffPersonality.Controversy, min, max)).ToList() :
                attr == "loyalty" ? getStaff.Where((pl) => insideRange(pl.StaffPersonality.Loyalty, min, max)).ToList() :
                attr == "pressure" ? getStaff.Where((pl) => insideRange(pl.StaffPersonality.Pressure, min, max)).ToList() :
                attr == "professional" ? getStaff.Where((pl) => insideRange(pl.StaffPersonality.Professional, min, max)).ToList() :
                attr == "sportsmanship" ? getStaff.Where((pl) => insideRange(pl.StaffPersonality.Sportsmanship, min, max)).ToList() :
                attr == "temperament" ? getStaff.Where((pl) => insideRange(pl.StaffPersonality.Temperament, min, max)).ToList() :
                getStaff;

        }
        #endregion
        #region Club
        /// <summary>
        /// Keeps clubs whose Finances.Balance lies in the inclusive window from txtTransferBudget's
        /// Minimum to its Value. Clubs with null Finances are dropped.
        /// </summary>
        private void doA2()
        {
            int valL = (int)txtTransferBudget.Minimum;
            int valH = (int)txtTransferBudget.Value;
            getClubs = new List<Club>(getClubs.Where((pl) => pl.Finances != null && pl.Finances.Balance >= valL && pl.Finances.Balance <= valH));
        }
        /// <summary>
        /// Applies the same inclusive window to SeasonTransferBudget; clubs with null Finances are
        /// dropped.
        /// </summary>
        private void doA2_W()
        {
            int valL = (int)txtRemainingTransferBudget.Minimum;
            int valH = (int)txtRemainingTransferBudget.Value;
            getClubs = new List<Club>(getClubs.Where((pl) => pl.Finances != null && pl.Finances.SeasonTransferBudget >= valL && pl.Finances.SeasonTransferBudget <= valH));
        }
        /// <summary>
        /// Applies the same inclusive window to RemainingTransferBudget, with bounds taken from
        /// txtRemainingTransferBudget_R.
        /// </summary>
        private void doA2_R()
        {
            int valL = (int)txtRemainingTransferBudget_R.Minimum;
            int valH = (int)txtRemainingTransferBudget_R.Value;
            getClubs = new List<Club>(getClubs.Where((pl) => pl.Finances != null && pl.Finances.RemainingTransferBudget >= valL && pl.Finances.RemainingTransferBudget <= valH));
        }
        /// <summary>
        /// Applies the same inclusive window to WageBudget.
        /// </summary>
        private void doA3_W()
        {
            int valL = (int)txtWageBudget.Minimum;
            int valH = (int)txtWageBudget.Value;
            getClubs = new List<Club>(getClubs.Where((pl) => pl.Finances != null && pl.Finances.WageBudget >= valL && pl.Finances.WageBudget <= valH));
        }
        /// <summary>
        /// Filters on the selected nation only, matched by Nation ID. Clubs with a null Nation are
        /// dropped.
        /// </summary>
        private void doA9_W()
        {
            foreach (KeyValuePair<Nation, string> item in cmbNat_W.Items)
            {
                if (!item.Equals(cmbNat_W.SelectedItem))
                    continue;
                Nation nationN = item.Key;
                getClubs = new List<Club>(getClubs.Where((pl) => pl.Nation != null && pl.Nation.ID == nationN.ID));
            }
        }
        /// <summary>
        /// Unlike the player status filter, no "Any" entry is skipped here: whatever entry is
        /// selected filters by exact ClubStatus. With no selection, the list is unchanged.
        /// </summary>
        private void doA17_W()
        {
            foreach (KeyValuePair<ClubStatus, string> item in cmbStatus_W.Items)
                if (item.Equals(cmbStatus_W.SelectedItem))
                    getClubs = new List<Club>(getClubs.Where((pl) => pl.Status == item.Key));
        }
        /// <summary>
        /// Keeps only clubs whose first team plays in one of the stadiums returned by getStadiums.
        /// </summary>
        private void doA18_W()
        {
            // The stadium list is fetched once and reused for every club tested in the lambda
            // below.
            List<Stadium> stads = getStadiums();

            // The NumberOfTeams check comes first so that Teams[0] is never read on a club without
            // teams. Clubs with a single team are checked against that team. Stadiums are matched by
            // MemoryAddress, not by object reference.
            getClubs = new List<Club>(getClubs.Where((cb) => { return cb.NumberOfTeams > 0 && stads.Exists((stad) => stad.MemoryAddress == cb.Teams[0].Stadium.MemoryAddress); }));
        }
        #endregion
        #region General Objects
        /// <summary>
        /// Range test used by the attribute filters, returning whether toCompare lies between the
        /// two bounds.
        /// </summary>
        public bool insideRange(int toCompare, int a, int b, bool equal = true)
        {
            // Sorting the bounds makes their order irrelevant: insideRange(7, 10, 5) sees min 5
            // and max 10 and returns true.
            int min = Math.Min(a,b);
            int max = Math.Max(a,b);
            // When equal is true, both ends count; when it is false, neither does. With bounds 5
            // and 10, a value of 5 passes with equal true and fails with equal false. With a equal
            // to b and equal false, no value can pass.
            bool ret = equal ? toCompare >= min && toCompare <= max : toCompare > min && toCompare < max;
            return ret;
        }
        #endregion

        #region Player Rankings
        /// <summary>
        /// Filters players by positional rating for the position chosen in cmbCurPos_PL.
        /// </summary>
        private void doA_Pref()
        {
            // Only the selected position is filtered, on the current-rating bounds first and
            // then on the potential-rating bounds.
            int valL = (int)txtCurRatL.Minimum;
            // These bounds come from the controls' Minimum and Maximum limits, not from their
            // current values.
            int valH = (int)txtCurRatH.Maximum;
            // Only the entry equal to SelectedItem runs the two passes; with no selection the list
            // is unchanged.
            foreach (KeyValuePair<EnumPlayerPositions, string> item in cmbCurPos_PL.Items)
            {
                if (!item.Equals(cmbCurPos_PL.SelectedItem))
                    continue;
                // Each player is wrapped in a new PlayerStatic and rated for the selected position
                // key. The true flag selects the current-rating test in the overload described
                // below.
                getPlayers = new List<Player>(getPlayers.Where((pl) => insideRange(Scout.getPositionalPositionRating(new PlayerStatic(pl), item.Key), valL, valH, true)));
                // Both lambdas capture valL and valH, so reassigning them here works only because
                // the list constructor on the line above has already run the first query to
                // completion. A deferred query would instead read the potential bounds.
                valL = (int)txtPotRatL.Minimum;
                valH = (int)txtPotRatH.Maximum;
                // The rating is a PlayerPositionalRating, so this goes to the insideRange overload
                // whose flag picks the rating: false tests the potential rating, bounds inclusive.
                getPlayers = new List<Player>(getPlayers.Where((pl) => insideRange(Scout.getPositionalPositionRating(new PlayerStatic(pl), item.Key), valL, valH, false)));
            }
        }
        #endregion
        #region PlayersPrefs
        /// <summary>
        /// Filters players by preferred moves, with one check box per move and each box's Tag
        /// holding the move index.
        /// </summary>
        private void doA_SubPref()
        {
            // The returned array is indexed by move index, and an entry of -1 marks a move that
            // takes no part in the filter.
            int[] empty = updatePreferedMoves(new CheckBox(), true, null);

            // Each element of wnd.Items is cast to CheckBox, so any item of another type throws
            // InvalidCastException.
            foreach (CheckBox c in wnd.Items)
            {
                // Tag must hold a boxed int within the array's bounds; otherwise the cast or the
                // index throws.
                if (empty[(int)c.Tag] == -1)
                    continue;

                // Each active box filters both ways: checked keeps players who have the move, and
                // unchecked keeps those who do not. The (bool) cast needs IsChecked to be
                // non-null, so a box in the indeterminate state throws.
                getPlayers = new List<Player>(getPlayers.Where((pl) => pl.HasPreferedMove((int)c.Tag) == (bool)c.IsChecked));
            }
        }
        #endregion
    }
}
