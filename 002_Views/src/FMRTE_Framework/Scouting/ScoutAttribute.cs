/*
 * Holds one scoutable attribute's weight value and an AbilityDependent flag. Every constructor
 * without a value argument sets Value to -1.
 */
using System;
using System.Xml.Serialization;

namespace FMRTE_Framework.Scouting
{
    [XmlRoot("ScoutAttributes")]
    [Serializable]
    public class ScoutAttribute
    {
        public ScoutAttribute()
        {
            Value = -1;
            AbilityDependent = false;
        }

        public ScoutAttribute(bool ability)
        {
            Value = -1;
            AbilityDependent = ability;
        }

        public ScoutAttribute(sbyte value)
        {
            Value = value;
            AbilityDependent = false;
        }

        public ScoutAttribute(sbyte value, bool ability)
        {
            Value = value;
            AbilityDependent = ability;
        }

        /// <summary>
        /// sbyte limits Value to the range -128..127. calculateMaxs multiplies it by Weight as int,
        /// so the products stay within range.
        /// </summary>
        public sbyte Value { get; set; }
        public bool AbilityDependent { get; set; }
    }
}
