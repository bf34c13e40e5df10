/*
 * Groups the eleven goalkeeping ScoutAttribute entries of a GeneralPosition, each written to XML
 * as a child element named after its property.
 */
using System;
using System.Xml.Serialization;

namespace FMRTE_Framework.Scouting
{
    [XmlRoot("GoalKeeperAttributes")]
    [Serializable]
    public class GoalKeeperAttributes
    {
        /// <summary>
        /// Reflection assigns a new ScoutAttribute with Value -1 to every public property whose
        /// type is named ScoutAttribute, so all eleven start non-null. GetProperties is queried
        /// again for each check and each assignment.
        /// </summary>
        public GoalKeeperAttributes()
        {
            Type classType = GetType();
            for (int i = 0; i < classType.GetProperties().Length; i++)
                if (classType.GetProperties()[i].PropertyType.Name == typeof(ScoutAttribute).Name)
                    classType.GetProperties()[i].SetValue(this, new ScoutAttribute(), null);
        }

        public ScoutAttribute AerialAbility { get; set; }
        public ScoutAttribute CommandOfArea { get; set; }
        public ScoutAttribute Communication { get; set; }
        public ScoutAttribute Eccentricity { get; set; }
        public ScoutAttribute Handling { get; set; }
        public ScoutAttribute Kicking { get; set; }
        public ScoutAttribute OneOnOnes { get; set; }
        public ScoutAttribute Reflexes { get; set; }
        public ScoutAttribute RushingOut { get; set; }
        public ScoutAttribute TendencyToPunch { get; set; }
        public ScoutAttribute Throwing { get; set; }
    }
}
