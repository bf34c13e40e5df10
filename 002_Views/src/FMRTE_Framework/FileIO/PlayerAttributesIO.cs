using System;
using System.Xml;
using FMRTE_Framework.GameObjects;

namespace FMRTE_Framework.FileIO
{
    /// <summary>
    /// Reads a player's attributes back from a file written by Player.ExportToXML: each attribute
    /// group is an element named after its class, holding one element per attribute with its
    /// value in the "value" attribute. Unknown groups and names are skipped.
    /// </summary>
    static partial class PlayerIO
    {
        public static void ReadPlayerAttributes(Player p, string path)
        {
            XmlDocument document = new XmlDocument();
            document.Load(path);
            object[] groups = { p.GoalKeeperAttributes, p.TechnicalAttributes, p.MentalAttributes, p.PhysicalAttributes, p.HiddenAttributes, p.PersonalityAttributes };
            foreach (object group in groups)
            {
                XmlNode section = document.DocumentElement.SelectSingleNode(group.GetType().Name);
                if (section == null)
                    continue;
                foreach (XmlNode value in section.ChildNodes)
                {
                    var property = group.GetType().GetProperty(value.Name);
                    sbyte number;
                    if (property != null && property.PropertyType == typeof(sbyte) && property.CanWrite
                        && value.Attributes["value"] != null && sbyte.TryParse(value.Attributes["value"].Value, out number))
                        property.SetValue(group, number, null);
                }
            }
        }
    }
}
