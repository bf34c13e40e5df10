/*
 * Applies bulk edits from the window's controls to game objects. Small helpers each write one
 * field of a Staff, Player or Club, either by setting a fixed value or by passing the current
 * value, the entered amount and the chosen increment type to the window's IncrementByte,
 * IncrementSByte or IncrementShort helpers. The nested updater classes carry the amount, the
 * increment type and the owning window as public fields, so those fields must be filled before any
 * Apply method runs. Each method then takes a single object, so one instance can be applied across
 * many records.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Converters;
using FMRTE_GUI.CustomControls;

namespace Dialogs
{
    internal sealed partial class AttributeEditWindow : Window
    {
        #region [ Methods ]
            #region ( Private )
            /// <summary>
            /// Copies potential ability into current ability, so CA equals PA afterwards. If
            /// ApplyPA changes PA later, CA keeps the earlier value, so this must run after that
            /// change for the two to match.
            /// </summary>
            private static void SetCurrentAbilityToPotential(Staff staff)
            {
                staff.CA = staff.PA;
            }

            /// <summary>
            /// Ignores its argument and always returns null once the box is closed. The object-in,
            /// object-out shape lets it be passed wherever a callback of that signature is
            /// expected.
            /// </summary>
            private static object ShowError(object a)
            {
                // The text and the title are both looked up by key from StringLookup, and the call
                // blocks until OK is pressed.
                MessageBox.Show(
                    StringLookup.yo(-2054437741),
                    StringLookup.yo(-2054437868),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error
                );

                return null;
            }

            private static void SetPlayerCurrentAbilityToPotential(Player plr)
            {
                plr.CA = plr.PA;
            }

            /// <summary>
            /// Each position method writes one fixed PlayerPositions constant into a single slot of
            /// plr.Positions and leaves every other slot unchanged.
            /// </summary>
            private void ApplyAttackerCentral(Player plr)
            {
                plr.Positions.AttackerCentral = PlayerPositions.posFC;
            }

            private void ApplyAttackingMidLeft(Player plr)
            {
                plr.Positions.AttackingMidLeft = PlayerPositions.posAML;
            }

            private void ApplyMidfielderCentral(Player plr)
            {
                plr.Positions.MidfielderCentral = PlayerPositions.posMC;
            }

            private void ApplyDefensiveMidfielder(Player plr)
            {
                plr.Positions.DefensiveMidfielder = PlayerPositions.posDMC;
            }

            private void ApplyWingBackRight(Player plr)
            {
                plr.Positions.WingBackRight = PlayerPositions.posWBR;
            }

            private void ApplyDefenderLeft(Player plr)
            {
                plr.Positions.DefenderLeft = PlayerPositions.posDL;
            }

            private void ApplyDefenderRight(Player plr)
            {
                plr.Positions.DefenderRight = PlayerPositions.posDR;
            }

            /// <summary>
            /// Reads the numeric control when the method is called and narrows the value to a byte,
            /// so the stored field can only hold 0 to 255, whatever range the control allows.
            /// </summary>
            private void ApplyCorporateFacilities(Club club)
            {
                club.Finances.CorporateFacilities = (byte)ContractNumeric26.Value;
            }

            /// <summary>
            /// Stores the attendance input's value as it is, with no cast or range step here.
            /// </summary>
            private void ApplyMinimumAttendance(Club club)
            {
                club.MinimumAttendance = AttendanceInput.Value;
            }

            /// <summary>
            /// Shows the same keyed text, title and error icon as ShowError, ignores its argument
            /// in the same way and returns null.
            /// </summary>
            private static object ShowNotice(object a)
            {
                MessageBox.Show(
                    StringLookup.yo(-2054437741),
                    StringLookup.yo(-2054437868),
                    MessageBoxButton.OK,
                    MessageBoxImage.Error
                );

                return null;
            }
            #endregion
        #endregion

        #region [ Nested types ]
        /// <summary>
        /// Holds the bulk-edit settings for staff. Amount, Increment and Editor must be set before
        /// any Apply method is called, because each call reads them, and Editor supplies the
        /// increment helpers.
        /// </summary>
        private sealed class StaffAttributeUpdater
        {
            /// <summary>
            /// Narrowed to fit each target field in an unchecked context. As a byte, 300 becomes 44
            /// and -5 becomes 251. As an sbyte, 200 becomes -56. As a short, 40000 becomes -25536.
            /// </summary>
            public int Amount;
            public IncrementType Increment;
            public string NationName;
            public AttributeEditWindow Editor;

            public void ApplyAge(Staff staff)
            {
                // Age is the only field whose call passes 150 as the last argument; all the others
                // pass null. Both the current age and Amount are cast to sbyte before the call.
                staff.Age = Editor.IncrementSByte((sbyte)staff.Age, (sbyte)Amount, Increment, 150);
            }

            public void CheckNation(Staff staff)
            {
                staff.Nation = FMRTE_Framework.DataManagment.ObjectManager.Countries.Find(n => string.Equals(n.Name, NationName));
            }

            public void ApplyIntCaps(Staff staff)
            {
                staff.IntCaps = Editor.IncrementByte(staff.IntCaps, (byte)Amount, Increment, null);
            }

            public void ApplyIntGoals(Staff staff)
            {
                staff.IntGoals = Editor.IncrementByte(staff.IntGoals, (byte)Amount, Increment, null);
            }

            public void ApplyHomeReputation(Staff staff)
            {
                staff.HomeReputation = Editor.IncrementShort(staff.HomeReputation, (short)Amount, Increment, null);
            }

            public void ApplyCurrentReputation(Staff staff)
            {
                staff.CurrentReputation = Editor.IncrementShort(staff.CurrentReputation, (short)Amount, Increment, null);
            }

            public void ApplyWorldReputation(Staff staff)
            {
                staff.WorldReputation = Editor.IncrementShort(staff.WorldReputation, (short)Amount, Increment, null);
            }

            public void ApplyCA(Staff staff)
            {
                staff.CA = Editor.IncrementByte((byte)staff.CA, (byte)Amount, Increment, null);
            }

            public void ApplyPA(Staff staff)
            {
                staff.PA = Editor.IncrementByte((byte)staff.PA, (byte)Amount, Increment, null);
            }

            /// <summary>
            /// Each star rating goes through IncrementByte with the byte-cast Amount and null as
            /// the last argument, one rating per method.
            /// </summary>
            public void ApplyStarsStrengthAerobics(Staff staff)
            {
                staff.Stars_Strength_Aerobics = Editor.IncrementByte(staff.Stars_Strength_Aerobics, (byte)Amount, Increment, null);
            }

            public void ApplyStarsStrengthAerobicsAlt(Staff staff)
            {
                staff.Stars_Strength_Aerobics = Editor.IncrementByte(staff.Stars_Strength_Aerobics, (byte)Amount, Increment, null);
            }

            public void ApplyStarsGoalkeeper(Staff staff)
            {
                staff.Stars_Goalkeeper = Editor.IncrementByte(staff.Stars_Goalkeeper, (byte)Amount, Increment, null);
            }

            public void ApplyStarsTactics(Staff staff)
            {
                staff.Stars_Tactics = Editor.IncrementByte(staff.Stars_Tactics, (byte)Amount, Increment, null);
            }

            public void ApplyStarsBallControl(Staff staff)
            {
                staff.Stars_Ball_Control = Editor.IncrementByte(staff.Stars_Ball_Control, (byte)Amount, Increment, null);
            }

            public void ApplyStarsDefense(Staff staff)
            {
                staff.Stars_Defense = Editor.IncrementByte(staff.Stars_Defense, (byte)Amount, Increment, null);
            }

            public void ApplyStarsAttack(Staff staff)
            {
                staff.Stars_Attack = Editor.IncrementByte(staff.Stars_Attack, (byte)Amount, Increment, null);
            }

            public void ApplyStarsShooting(Staff staff)
            {
                staff.Stars_Shooting = Editor.IncrementByte(staff.Stars_Shooting, (byte)Amount, Increment, null);
            }

            public void ApplyStarsSetPieces(Staff staff)
            {
                staff.Stars_Set_Pieces = Editor.IncrementByte(staff.Stars_Set_Pieces, (byte)Amount, Increment, null);
            }
        }

        /// <summary>
        /// ApplyStatus writes only StatusEntry.Key to the club; it reads neither the string in
        /// StatusEntry nor Host.
        /// </summary>
        private sealed class ClubStatusSetter
        {
            public ClubNameChange Host;
            public KeyValuePair<ClubStatus, String> StatusEntry;

            public void ApplyStatus(Club club)
            {
                club.Status = StatusEntry.Key;
            }
        }

        private sealed partial class AttributeUpdater
        {
            /// <summary>
            /// As with StaffAttributeUpdater, Amount, Increment and Owner must be set before
            /// ApplyBusiness runs. Amount is cast to sbyte there, so an amount of 130 becomes -126.
            /// </summary>
            public int Amount;
            public IncrementType Increment;
            public AttributeEditWindow Owner;

            public void ApplyBusiness(Staff staff)
            {
                staff.ChairmanAttributes.Business = Owner.IncrementSByte(staff.ChairmanAttributes.Business, (sbyte)Amount, Increment, null);
            }
        }
        #endregion
    }
}
