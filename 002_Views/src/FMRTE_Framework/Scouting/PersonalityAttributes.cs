/*
 * Groups eight personality ScoutAttribute entries of a GeneralPosition, written as child elements
 * of the PersonalityAttributes node.
 */
using System;
using System.Xml.Serialization;

namespace FMRTE_Framework.Scouting
{
    [XmlRoot("PersonalityAttributes")]
    [Serializable]
    public class PersonalityAttributes
    {
        /// <summary>
        /// Gives every public ScoutAttribute property a new instance with Value -1 and
        /// AbilityDependent false. A new profile therefore weighs all eight as negatives until
        /// values are set.
        /// </summary>
        public PersonalityAttributes()
        {
            Type classType = GetType();
            for (int i = 0; i < classType.GetProperties().Length; i++)
                if (classType.GetProperties()[i].PropertyType.Name == typeof(ScoutAttribute).Name)
                    classType.GetProperties()[i].SetValue(this, new ScoutAttribute(), null);
        }

        public ScoutAttribute Adaptability { get; set; }
        public ScoutAttribute Ambition { get; set; }
        public ScoutAttribute Loyalty { get; set; }
        public ScoutAttribute Pressure { get; set; }
        public ScoutAttribute Professional { get; set; }
        public ScoutAttribute Sportsmanship { get; set; }
        public ScoutAttribute Temperament { get; set; }
        public ScoutAttribute Controversy { get; set; }
    }
}
