/*
 * Groups fourteen mental ScoutAttribute entries of a GeneralPosition, which together with the
 * technical group make up the largest share of the 62 attributes that calculateMaxs sums.
 */
using System;
using System.Xml.Serialization;

namespace FMRTE_Framework.Scouting
{
    [XmlRoot("MentalAttributes")]
    [Serializable]
    public class MentalAttributes
    {
        /// <summary>
        /// Initialises each ScoutAttribute property by reflection, matching on the type's name
        /// rather than on the type itself; properties of other types are left untouched. Every
        /// match gets its own new instance, so the order of declaration does not affect the result.
        /// </summary>
        public MentalAttributes()
        {
            Type classType = GetType();
            for (int i = 0; i < classType.GetProperties().Length; i++)
                if (classType.GetProperties()[i].PropertyType.Name == typeof(ScoutAttribute).Name)
                    classType.GetProperties()[i].SetValue(this, new ScoutAttribute(), null);
        }

        public ScoutAttribute Aggression { get; set; }
        public ScoutAttribute Anticipation { get; set; }
        public ScoutAttribute Bravery { get; set; }
        public ScoutAttribute Composure { get; set; }
        public ScoutAttribute Concentration { get; set; }
        public ScoutAttribute Vision { get; set; }
        public ScoutAttribute Decisions { get; set; }
        public ScoutAttribute Determination { get; set; }
        public ScoutAttribute Flair { get; set; }
        public ScoutAttribute Leadership { get; set; }
        public ScoutAttribute OffTheBall { get; set; }
        public ScoutAttribute Positioning { get; set; }
        public ScoutAttribute Teamwork { get; set; }
        public ScoutAttribute Workrate { get; set; }
    }
}
