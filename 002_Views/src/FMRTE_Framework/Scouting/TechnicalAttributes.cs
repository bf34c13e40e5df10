/*
 * Groups fourteen technical ScoutAttribute entries of a GeneralPosition. calculateMaxs finds them
 * by reflection, so a property added here is summed without changing that method.
 */
using System;
using System.Xml.Serialization;

namespace FMRTE_Framework.Scouting
{
    [XmlRoot("TechnicalAttributes")]
    [Serializable]
    public class TechnicalAttributes
    {
        /// <summary>
        /// Gives each ScoutAttribute-typed property a new instance. With all fourteen at -1 and
        /// Weight 100, this group adds -1400 to each running sum in calculateMaxs.
        /// </summary>
        public TechnicalAttributes()
        {
            Type classType = GetType();
            for (int i = 0; i < classType.GetProperties().Length; i++)
                if (classType.GetProperties()[i].PropertyType.Name == typeof(ScoutAttribute).Name)
                    classType.GetProperties()[i].SetValue(this, new ScoutAttribute(), null);
        }

        public ScoutAttribute Corners { get; set; }
        public ScoutAttribute Crossing { get; set; }
        public ScoutAttribute Dribbling { get; set; }
        public ScoutAttribute Finishing { get; set; }
        public ScoutAttribute FirstTouch { get; set; }
        public ScoutAttribute Freekicks { get; set; }
        public ScoutAttribute Heading { get; set; }
        public ScoutAttribute LongShots { get; set; }
        public ScoutAttribute Longthrows { get; set; }
        public ScoutAttribute Marking { get; set; }
        public ScoutAttribute Passing { get; set; }
        public ScoutAttribute PenaltyTaking { get; set; }
        public ScoutAttribute Tackling { get; set; }
        public ScoutAttribute Technique { get; set; }
    }
}
