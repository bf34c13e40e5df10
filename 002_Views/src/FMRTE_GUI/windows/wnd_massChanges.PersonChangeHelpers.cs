/*
 * Holds the per-target actions for the mass-changes window: small sealed classes nested in
 * wnd_massChanges, each carrying the settings for one change (a number, an IncrementType, a nation
 * name, a date or a selection) and, where needed, a reference back to the window. Each method
 * takes one Staff, Player or Club and overwrites one property on it, so a caller fills the fields
 * first and then calls the method once per selected object. Numeric edits are not computed here.
 * The current value, the new value, the IncrementType and an optional cap go to the window's
 * SetAttributeValue, and its result is stored back. Date and nation edits are assigned directly.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Markup;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.CustomControls;
using FMRTE_Framework.Converters;
using FMRTE_Framework.DataManagment;

namespace FMRTE_GUI.windows
{
    /// <summary>
    /// Interaction logic for wnd_massChanges.xaml
    /// </summary>
    partial class wnd_massChanges : Window, IComponentConnector
    {
        /// <summary>
        /// Staff side of a mass edit. value, incType and nationName must be set before any method
        /// runs, and window must be non-null for every method except MatchNation.
        /// </summary>
        private sealed class StaffChanges
        {
            /// <summary>
            /// Every numeric setter in this class narrows this to the property's type (sbyte, byte
            /// or short). In an unchecked context that keeps only the low bits, so 300 cast to byte
            /// becomes 44.
            /// </summary>
            public int value;
            public IncrementType incType;
            public string nationName;
            public wnd_massChanges window;

            public void SetAge(Staff pl)
            {
                // Age is cast to sbyte and passed with a cap argument of 150, while every other
                // Staff setter passes null as the cap.
                pl.Age = this.window.SetAttributeValue((sbyte)pl.Age, (sbyte)this.value, this.incType, new int?(150));
            }

            public void MatchNation(Staff pl)
            {
                // Names are matched with string.Equals, which is ordinal and case-sensitive, so a
                // name that differs only in letter case does not match.
                pl.Nation = ObjectManager.Countries.Find(ns => string.Equals(ns.Name, this.nationName));
            }

            public void SetIntCaps(Staff pl)
            {
                // Staff caps and goals pass no cap, unlike the Player versions, which pass 150.
                pl.IntCaps = this.window.SetAttributeValue(pl.IntCaps, (byte)this.value, this.incType, default(int?));
            }

            public void SetIntGoals(Staff pl)
            {
                pl.IntGoals = this.window.SetAttributeValue(pl.IntGoals, (byte)this.value, this.incType, default(int?));
            }

            public void SetHomeReputation(Staff pl)
            {
                pl.HomeReputation = this.window.SetAttributeValue(pl.HomeReputation, (short)this.value, this.incType, default(int?));
            }

            public void SetCurrentReputation(Staff pl)
            {
                pl.CurrentReputation = this.window.SetAttributeValue(pl.CurrentReputation, (short)this.value, this.incType, default(int?));
            }

            public void SetWorldReputation(Staff pl)
            {
                pl.WorldReputation = this.window.SetAttributeValue(pl.WorldReputation, (short)this.value, this.incType, default(int?));
            }

            public void SetCA(Staff pl)
            {
                // CA and PA are cast to byte here and passed with no cap, whereas the Player
                // setters use short and a cap of 200.
                pl.CA = this.window.SetAttributeValue((byte)pl.CA, (byte)this.value, this.incType, default(int?));
            }

            public void SetPA(Staff pl)
            {
                pl.PA = this.window.SetAttributeValue((byte)pl.PA, (byte)this.value, this.incType, default(int?));
            }

            public void SetStrengthAerobicsStars(Staff pl)
            {
                pl.Stars_Strength_Aerobics = this.window.SetAttributeValue(pl.Stars_Strength_Aerobics, (byte)this.value, this.incType, default(int?));
            }

            public void SetStrengthAerobicsStarsAlt(Staff pl)
            {
                // Writes the same Stars_Strength_Aerobics property with the same arguments as
                // SetStrengthAerobicsStars, so either method gives the same result.
                pl.Stars_Strength_Aerobics = this.window.SetAttributeValue(pl.Stars_Strength_Aerobics, (byte)this.value, this.incType, default(int?));
            }

            public void SetGoalkeeperStars(Staff pl)
            {
                pl.Stars_Goalkeeper = this.window.SetAttributeValue(pl.Stars_Goalkeeper, (byte)this.value, this.incType, default(int?));
            }

            public void SetTacticsStars(Staff pl)
            {
                pl.Stars_Tactics = this.window.SetAttributeValue(pl.Stars_Tactics, (byte)this.value, this.incType, default(int?));
            }

            public void SetBallControlStars(Staff pl)
            {
                pl.Stars_Ball_Control = this.window.SetAttributeValue(pl.Stars_Ball_Control, (byte)this.value, this.incType, default(int?));
            }

            public void SetDefenseStars(Staff pl)
            {
                pl.Stars_Defense = this.window.SetAttributeValue(pl.Stars_Defense, (byte)this.value, this.incType, default(int?));
            }

            public void SetAttackStars(Staff pl)
            {
                pl.Stars_Attack = this.window.SetAttributeValue(pl.Stars_Attack, (byte)this.value, this.incType, default(int?));
            }

            public void SetShootingStars(Staff pl)
            {
                pl.Stars_Shooting = this.window.SetAttributeValue(pl.Stars_Shooting, (byte)this.value, this.incType, default(int?));
            }

            public void SetSetPiecesStars(Staff pl)
            {
                pl.Stars_Set_Pieces = this.window.SetAttributeValue(pl.Stars_Set_Pieces, (byte)this.value, this.incType, default(int?));
            }
        }

        /// <summary>
        /// Holds a birth date chosen for staff. staffChanges links it to the StaffChanges instance
        /// of the same edit, but SetBorn reads only year, mon and day.
        /// </summary>
        private sealed class StaffBirthDate
        {
            public wnd_massChanges.StaffChanges staffChanges;
            public int year;
            public int day;
            public int mon;

            public void SetBorn(Staff pl)
            {
                // DateTime takes year, month and day in that order, which differs from the field
                // order above. An impossible date, such as day 31 of month 2, throws
                // ArgumentOutOfRangeException before Born is assigned.
                pl.Born = new DateTime(this.year, this.mon, this.day);
            }
        }

        /// <summary>
        /// Player side of a mass edit. Unlike StaffChanges, the reputation, CA and PA setters read
        /// their new value from the window's low-range boxes at call time rather than from value,
        /// so those boxes must hold the intended number while each player is processed.
        /// </summary>
        private sealed class PlayerChanges
        {
            public int value;
            public IncrementType incType;
            public string nationName;
            /// <summary>
            /// Money amount copied unchanged into Value or AskValue. It bypasses SetAttributeValue,
            /// so no IncrementType or cap applies to it.
            /// </summary>
            public int valL;
            public wnd_massChanges window;

            public void SetAge(Player pl)
            {
                pl.Age = this.window.SetAttributeValue((sbyte)pl.Age, (sbyte)this.value, this.incType, new int?(150));
            }

            /// <summary>
            /// Predicate form of the nation match, using the same ordinal, case-sensitive
            /// comparison as StaffChanges.MatchNation.
            /// </summary>
            public bool IsNation(Nation ns)
            {
                return string.Equals(ns.Name, this.nationName);
            }

            public void SetIntCaps(Player pl)
            {
                // Player caps and goals are byte-typed like the Staff versions but pass 150 as the
                // cap argument.
                pl.IntCaps = this.window.SetAttributeValue(pl.IntCaps, (byte)this.value, this.incType, new int?(150));
            }

            public void SetIntGoals(Player pl)
            {
                pl.IntGoals = this.window.SetAttributeValue(pl.IntGoals, (byte)this.value, this.incType, new int?(150));
            }

            public void SetHomeReputation(Player pl)
            {
                // The three reputation setters pass 10000 as the cap and cast the matching window
                // box value to short.
                pl.HomeReputation = this.window.SetAttributeValue(pl.HomeReputation, (short)this.window.txtRepHomeLow.Value, this.incType, new int?(10000));
            }

            public void SetCurrentReputation(Player pl)
            {
                pl.CurrentReputation = this.window.SetAttributeValue(pl.CurrentReputation, (short)this.window.txtRepCurLow.Value, this.incType, new int?(10000));
            }

            public void SetWorldReputation(Player pl)
            {
                pl.WorldReputation = this.window.SetAttributeValue(pl.WorldReputation, (short)this.window.txtRepWorldLow.Value, this.incType, new int?(10000));
            }

            public void SetCA(Player pl)
            {
                // CA and PA are passed as short with a cap of 200, so SetAttributeValue is called
                // with short here and with byte for Staff.
                pl.CA = this.window.SetAttributeValue(pl.CA, (short)this.window.txtCALow.Value, this.incType, new int?(200));
            }

            public void SetPA(Player pl)
            {
                pl.PA = this.window.SetAttributeValue(pl.PA, (short)this.window.txtPALow.Value, this.incType, new int?(200));
            }

            public void SetValue(Player pl)
            {
                pl.Value = this.valL;
            }

            public void SetAskValue(Player pl)
            {
                pl.AskValue = this.valL;
            }
        }

        /// <summary>
        /// Birth-date holder for players, mirroring StaffBirthDate. The same DateTime rules apply,
        /// and playerChanges is carried alongside without being read by SetBorn.
        /// </summary>
        private sealed class PlayerBirthDate
        {
            public wnd_massChanges.PlayerChanges playerChanges;
            public int year;
            public int day;
            public int mon;

            public void SetBorn(Player pl)
            {
                pl.Born = new DateTime(this.year, this.mon, this.day);
            }
        }

        /// <summary>
        /// Carries an already resolved Nation, so SetNation can assign it to each player without
        /// repeating the name search. Whatever value n holds is assigned as is.
        /// </summary>
        private sealed class PlayerNation
        {
            public wnd_massChanges.PlayerChanges playerChanges;
            public Nation n;

            public void SetNation(Player pl)
            {
                pl.Nation = this.n;
            }
        }

        private sealed partial class NationSelection
        {
            /// <summary>
            /// Sets a club's nation to the entry whose Name equals this selection's nationName,
            /// using the same ordinal comparison as for staff.
            /// </summary>
            public void ApplyNation(Club pl)
            {
                pl.Nation = ObjectManager.Countries.Find(ns => string.Equals(ns.Name, this.nationName));
            }
        }

        private sealed partial class StatusSelection
        {
            /// <summary>
            /// Only the Key of item is used. The string half of the pair has no effect on the club.
            /// </summary>
            public void ApplyStatus(Club pl)
            {
                pl.Status = this.item.Key;
            }
        }

        private sealed partial class AttributeSelection
        {
            /// <summary>
            /// min is the new value for every attribute in this class and is cast to sbyte. window
            /// supplies SetAttributeValue, and incType is passed through unchanged.
            /// </summary>
            public int min;
            public IncrementType incType;
            public wnd_massChanges window;

            /// <summary>
            /// Each Apply method reads the attribute from pl.TechnicalAttributes, passes it with
            /// min, incType and no cap, and assigns the result through the local variable holding
            /// pl.TechnicalAttributes.
            /// </summary>
            public void ApplyCorners(Player pl)
            {
                TechnicalAttributes technicalAttributes = pl.TechnicalAttributes;
                technicalAttributes.Corners = this.window.SetAttributeValue(pl.TechnicalAttributes.Corners, (sbyte)this.min, this.incType, default(int?));
            }

            public void ApplyCrossing(Player pl)
            {
                TechnicalAttributes technicalAttributes = pl.TechnicalAttributes;
                technicalAttributes.Crossing = this.window.SetAttributeValue(pl.TechnicalAttributes.Crossing, (sbyte)this.min, this.incType, default(int?));
            }

            public void ApplyDribbling(Player pl)
            {
                TechnicalAttributes technicalAttributes = pl.TechnicalAttributes;
                technicalAttributes.Dribbling = this.window.SetAttributeValue(pl.TechnicalAttributes.Dribbling, (sbyte)this.min, this.incType, default(int?));
            }

            public void ApplyFinishing(Player pl)
            {
                TechnicalAttributes technicalAttributes = pl.TechnicalAttributes;
                technicalAttributes.Finishing = this.window.SetAttributeValue(pl.TechnicalAttributes.Finishing, (sbyte)this.min, this.incType, default(int?));
            }

            public void ApplyFirstTouch(Player pl)
            {
                TechnicalAttributes technicalAttributes = pl.TechnicalAttributes;
                technicalAttributes.FirstTouch = this.window.SetAttributeValue(pl.TechnicalAttributes.FirstTouch, (sbyte)this.min, this.incType, default(int?));
            }

            public void ApplyFreeKick(Player pl)
            {
                TechnicalAttributes technicalAttributes = pl.TechnicalAttributes;
                // The property is spelled Freekicks while the method is ApplyFreeKick, so new code
                // must use the property's spelling.
                technicalAttributes.Freekicks = this.window.SetAttributeValue(pl.TechnicalAttributes.Freekicks, (sbyte)this.min, this.incType, default(int?));
            }

            public void ApplyHeading(Player pl)
            {
                TechnicalAttributes technicalAttributes = pl.TechnicalAttributes;
                technicalAttributes.Heading = this.window.SetAttributeValue(pl.TechnicalAttributes.Heading, (sbyte)this.min, this.incType, default(int?));
            }

            public void ApplyLongShots(Player pl)
            {
                TechnicalAttributes technicalAttributes = pl.TechnicalAttributes;
                technicalAttributes.LongShots = this.window.SetAttributeValue(pl.TechnicalAttributes.LongShots, (sbyte)this.min, this.incType, default(int?));
            }
        }
    }
}
