/*
 * Builds deferred per-attribute edits for Staff objects: each delegate reads one attribute, passes
 * it with the requested value and increment mode to SetAttributeValue, and writes the result back.
 * The list covers 36 attributes across four groups: tactical, staff mental, coaching and
 * personality. Nothing on a Staff changes until a caller invokes the delegates, so this method
 * only prepares the work and a caller decides which staff and delegates to apply.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using FMRTE_Framework.GameObjects;
using FMRTE_GUI.CustomControls;
using Newtonsoft.Json.Linq;

namespace FMRTE_GUI.windows
{
    partial class wnd_massChanges
    {
        /// <summary>
        /// Returns a fresh list on every call, with one delegate per attribute, so callers can run
        /// all of them or pick entries out of it. The lambdas capture min and incType rather than
        /// copying them into fields, and a delegate does nothing to a Staff until it is invoked.
        /// The int min is narrowed inside each lambda, so an out-of-range value is only converted
        /// when a delegate actually runs.
        /// </summary>
        private List<Action<Staff>> GetStaffAttributeSetters(int min, IncrementType incType)
        {
            // The tactical group casts min to byte, and every other group casts it to sbyte. Each
            // cast matches the type of the attribute it is paired with, which also decides which
            // SetAttributeValue overload or type argument is used. In an unchecked context,
            // out-of-range values wrap instead of failing. For example, (byte)300 gives 44 and
            // (sbyte)200 gives -56, because only the low eight bits are kept. Callers that need
            // exact values should keep min within 0..255 for tactical attributes and -128..127 for
            // the rest.
            return new List<Action<Staff>>
            {
                pl => pl.TacticalAttributes.Flamboyancy = SetAttributeValue(pl.TacticalAttributes.Flamboyancy, (byte)min, incType),
                pl => pl.TacticalAttributes.Flexibility = SetAttributeValue(pl.TacticalAttributes.Flexibility, (byte)min, incType),
                pl => pl.TacticalAttributes.FreeRoles = SetAttributeValue(pl.TacticalAttributes.FreeRoles, (byte)min, incType),
                pl => pl.TacticalAttributes.Marking = SetAttributeValue(pl.TacticalAttributes.Marking, (byte)min, incType),
                pl => pl.TacticalAttributes.OffSide = SetAttributeValue(pl.TacticalAttributes.OffSide, (byte)min, incType),
                pl => pl.TacticalAttributes.Pressing = SetAttributeValue(pl.TacticalAttributes.Pressing, (byte)min, incType),
                pl => pl.TacticalAttributes.SittingBack = SetAttributeValue(pl.TacticalAttributes.SittingBack, (byte)min, incType),
                pl => pl.TacticalAttributes.Tempo = SetAttributeValue(pl.TacticalAttributes.Tempo, (byte)min, incType),
                pl => pl.TacticalAttributes.UseOfPlaymaker = SetAttributeValue(pl.TacticalAttributes.UseOfPlaymaker, (byte)min, incType),
                pl => pl.TacticalAttributes.UseOfSubstitutions = SetAttributeValue(pl.TacticalAttributes.UseOfSubstitutions, (byte)min, incType),
                pl => pl.TacticalAttributes.Width = SetAttributeValue(pl.TacticalAttributes.Width, (byte)min, incType),

                pl => pl.StaffMentalAttributes.Determination = SetAttributeValue(pl.StaffMentalAttributes.Determination, (sbyte)min, incType),
                pl => pl.StaffMentalAttributes.JudgingPlayerAbility = SetAttributeValue(pl.StaffMentalAttributes.JudgingPlayerAbility, (sbyte)min, incType),
                pl => pl.StaffMentalAttributes.JudgingPlayerPotential = SetAttributeValue(pl.StaffMentalAttributes.JudgingPlayerPotential, (sbyte)min, incType),
                pl => pl.StaffMentalAttributes.LevelOfDiscipline = SetAttributeValue(pl.StaffMentalAttributes.LevelOfDiscipline, (sbyte)min, incType),
                pl => pl.StaffMentalAttributes.Motivating = SetAttributeValue(pl.StaffMentalAttributes.Motivating, (sbyte)min, incType),
                pl => pl.StaffMentalAttributes.Physiotherapy = SetAttributeValue(pl.StaffMentalAttributes.Physiotherapy, (sbyte)min, incType),
                pl => pl.StaffMentalAttributes.TacticalKnowledge = SetAttributeValue(pl.StaffMentalAttributes.TacticalKnowledge, (sbyte)min, incType),

                pl => pl.CoachingAttributes.Attacking = SetAttributeValue(pl.CoachingAttributes.Attacking, (sbyte)min, incType),
                pl => pl.CoachingAttributes.Defending = SetAttributeValue(pl.CoachingAttributes.Defending, (sbyte)min, incType),
                pl => pl.CoachingAttributes.Fitness = SetAttributeValue(pl.CoachingAttributes.Fitness, (sbyte)min, incType),
                pl => pl.CoachingAttributes.Goalkeepers = SetAttributeValue(pl.CoachingAttributes.Goalkeepers, (sbyte)min, incType),
                pl => pl.CoachingAttributes.ManManagement = SetAttributeValue(pl.CoachingAttributes.ManManagement, (sbyte)min, incType),
                pl => pl.CoachingAttributes.Mental = SetAttributeValue(pl.CoachingAttributes.Mental, (sbyte)min, incType),
                pl => pl.CoachingAttributes.Player = SetAttributeValue(pl.CoachingAttributes.Player, (sbyte)min, incType),
                pl => pl.CoachingAttributes.Tactical = SetAttributeValue(pl.CoachingAttributes.Tactical, (sbyte)min, incType),
                pl => pl.CoachingAttributes.Technical = SetAttributeValue(pl.CoachingAttributes.Technical, (sbyte)min, incType),
                pl => pl.CoachingAttributes.WorkingWithYoungsters = SetAttributeValue(pl.CoachingAttributes.WorkingWithYoungsters, (sbyte)min, incType),

                pl => pl.StaffPersonality.Adaptability = SetAttributeValue(pl.StaffPersonality.Adaptability, (sbyte)min, incType),
                pl => pl.StaffPersonality.Ambition = SetAttributeValue(pl.StaffPersonality.Ambition, (sbyte)min, incType),
                pl => pl.StaffPersonality.Controversy = SetAttributeValue(pl.StaffPersonality.Controversy, (sbyte)min, incType),
                pl => pl.StaffPersonality.Loyalty = SetAttributeValue(pl.StaffPersonality.Loyalty, (sbyte)min, incType),
                pl => pl.StaffPersonality.Pressure = SetAttributeValue(pl.StaffPersonality.Pressure, (sbyte)min, incType),
                pl => pl.StaffPersonality.Professional = SetAttributeValue(pl.StaffPersonality.Professional, (sbyte)min, incType),
                pl => pl.StaffPersonality.Sportsmanship = SetAttributeValue(pl.StaffPersonality.Sportsmanship, (sbyte)min, incType),
                pl => pl.StaffPersonality.Temperament = SetAttributeValue(pl.StaffPersonality.Temperament, (sbyte)min, incType)
            };
        }
    }
}
