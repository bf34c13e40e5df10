/*
 * Groups five hidden ScoutAttribute entries of a GeneralPosition. At the default -1 and Weight
 * 100, they add -500 to each running sum in calculateMaxs.
 */
using System;
using System.Xml.Serialization;

namespace FMRTE_Framework.Scouting
{
    [XmlRoot("HiddenAttributes")]
    [Serializable]
    public class HiddenAttributes
    {
        /// <summary>
        /// Uses the same reflective fill as the other groups, so any ScoutAttribute property added
        /// here is initialised without further code.
        /// </summary>
        public HiddenAttributes()
        {
            Type classType = GetType();
            for (int i = 0; i < classType.GetProperties().Length; i++)
                if (classType.GetProperties()[i].PropertyType.Name == typeof(ScoutAttribute).Name)
                    classType.GetProperties()[i].SetValue(this, new ScoutAttribute(), null);
        }

        public ScoutAttribute Consistency { get; set; }
        public ScoutAttribute Dirtiness { get; set; }
        public ScoutAttribute ImportantMatches { get; set; }
        public ScoutAttribute InjuryProness { get; set; }
        public ScoutAttribute Versatility { get; set; }
    }
}
