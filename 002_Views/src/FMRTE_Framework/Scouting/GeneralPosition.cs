/*
 * Holds one position's scouting profile: a weight, an age peak, a position and six groups of
 * ScoutAttribute values, all read from and written to XML. Every constructor fills the six groups
 * through setAttributesProfiles, and each group's own constructor gives every attribute a new
 * ScoutAttribute with Value -1. calculateMaxs then walks the groups by reflection and stores
 * weighted totals in SumPositiveValues and SumNegativeValues. Those totals are left out of XML, so
 * they must be recomputed after loading or after any Value or Weight changes.
 */
using FMRTE_Framework.GameObjects;
using System;
using System.Xml.Serialization;

namespace FMRTE_Framework.Scouting
{
    [XmlRoot("GeneralPosition")]
    [Serializable]
    public class GeneralPosition
    {
        /// <summary>
        /// XmlSerializer needs a parameterless constructor. The Position left here is the enum's
        /// default value.
        /// </summary>
        public GeneralPosition()
        {
            Weight = 100;
            AgePeak = 24;
            setAttributesProfiles();
        }

        public GeneralPosition(sbyte w)
        {
            Weight = w;
            AgePeak = 24;
            setAttributesProfiles();
        }

        public GeneralPosition(sbyte w, EnumPlayerGeneralPositions pos)
        {
            Weight = w;
            Position = pos;
            AgePeak = 24;
            setAttributesProfiles();
        }

        public GeneralPosition(sbyte w, EnumPlayerGeneralPositions pos, sbyte a)
        {
            Weight = w;
            Position = pos;
            AgePeak = a;
            setAttributesProfiles();
        }

        public GeneralPosition(EnumPlayerGeneralPositions pos)
        {
            Weight = 100;
            AgePeak = 24;
            Position = pos;
            setAttributesProfiles();
        }

        [XmlElement("Weight")]
        public sbyte Weight { get; set; }

        [XmlElement("AgePeak")]
        public sbyte AgePeak { get; set; }

        /// <summary>
        /// Holds a value only after calculateMaxs has run. XmlIgnore keeps it out of saved XML.
        /// </summary>
        [XmlIgnore]
        public int SumPositiveValues { get; set; }

        [XmlIgnore]
        public int SumNegativeValues { get; set; }

        public EnumPlayerGeneralPositions Position { get; set; }

        /// <summary>
        /// Replaces all six groups with new instances whose attributes all start at Value -1,
        /// discarding any values already set.
        /// </summary>
        private void setAttributesProfiles()
        {
            GoalKeeperAttributes = new GoalKeeperAttributes();
            MentalAttributes = new MentalAttributes();
            PhysicalAttributes = new PhysicalAttributes();
            HiddenAttributes = new HiddenAttributes();
            TechnicalAttributes = new TechnicalAttributes();
            PersonalityAttributes = new PersonalityAttributes();
        }

        [XmlElement("GoalKeeperAttributes")]
        public GoalKeeperAttributes GoalKeeperAttributes { get; set; }

        [XmlElement("MentalAttributes")]
        public MentalAttributes MentalAttributes { get; set; }

        [XmlElement("PhysicalAttributes")]
        public PhysicalAttributes PhysicalAttributes { get; set; }

        [XmlElement("HiddenAttributes")]
        public HiddenAttributes HiddenAttributes { get; set; }

        [XmlElement("TechnicalAttributes")]
        public TechnicalAttributes TechnicalAttributes { get; set; }

        [XmlElement("PersonalityAttributes")]
        public PersonalityAttributes PersonalityAttributes { get; set; }

        /// <summary>
        /// Reads every public property, then every property of that property's type whose type is
        /// named ScoutAttribute; only the six groups have such members. Each Value times Weight is
        /// added to SumPositiveValues, and negative products are also added to SumNegativeValues.
        /// </summary>
        public void calculateMaxs()
        {
            Type classType = GetType();
            SumPositiveValues = 0;
            SumNegativeValues = 0;
            var attrs = classType.GetProperties();
            for (int i = 0; i < attrs.Length; i++)
            {
                var attr = attrs[i];
                var classAttrInstance = attr.GetValue(this, null);
                var attrs2 = attr.PropertyType.GetProperties();
                for (int k = 0; k < attrs2.Length; k++)
                {
                    var attr2 = attrs2[k];
                    if (attr2.PropertyType.Name == typeof(ScoutAttribute).Name)
                    {
                        ScoutAttribute sa = (ScoutAttribute)attr2.GetValue(classAttrInstance, null);
                        SumPositiveValues += sa.Value * Weight;
                        if (sa.Value < 0) SumNegativeValues += sa.Value * Weight;
                    }
                }
            }
            // Adds the negative total twice more. Example: with Weight 100 and all 62 attributes
            // at the default -1, both running sums reach -6200, so SumPositiveValues ends at -6200
            // + 2 * -6200 = -18600.
            SumPositiveValues = SumPositiveValues + SumNegativeValues * 2;
        }
    }
}
