/*
 * Groups ten physical ScoutAttribute entries, including the two foot attributes, as one section of
 * a GeneralPosition profile.
 */
using System;
using System.Xml.Serialization;

namespace FMRTE_Framework.Scouting
{
    [XmlRoot("PhysicalAttributes")]
    [Serializable]
    public class PhysicalAttributes
    {
        /// <summary>
        /// Reflection fills each of the ten properties with a separate ScoutAttribute, so changing
        /// one Value never affects another. Deserialization then overwrites whichever elements the
        /// XML contains.
        /// </summary>
        public PhysicalAttributes()
        {
            Type classType = GetType();
            for (int i = 0; i < classType.GetProperties().Length; i++)
                if (classType.GetProperties()[i].PropertyType.Name == typeof(ScoutAttribute).Name)
                    classType.GetProperties()[i].SetValue(this, new ScoutAttribute(), null);
        }

        public ScoutAttribute Acceleration { get; set; }
        public ScoutAttribute Agility { get; set; }
        public ScoutAttribute Balance { get; set; }
        public ScoutAttribute Jumping { get; set; }
        public ScoutAttribute LeftFoot { get; set; }
        public ScoutAttribute NaturalFitness { get; set; }
        public ScoutAttribute Pace { get; set; }
        public ScoutAttribute RightFoot { get; set; }
        public ScoutAttribute Stamina { get; set; }
        public ScoutAttribute Strength { get; set; }
    }
}
