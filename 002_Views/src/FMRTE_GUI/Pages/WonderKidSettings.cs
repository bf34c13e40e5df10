using System.Collections.Generic;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.WonderKid_Generator;

namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Proxy of the wonderkid generator's attribute lists, as the wonderkid attributes page names
    /// them: the key (special) and additional attributes of each position.
    /// </summary>
    internal static class Data
    {
        public static Dictionary<EnumPlayerGeneralPositions, List<string>> cps { get { return WonderKidGenerator.DictionaryKeyAttributes; } }
        public static Dictionary<EnumPlayerGeneralPositions, List<string>> cpt { get { return WonderKidGenerator.DictionaryAditionalKeyAttributes; } }

        /// <summary>
        /// Keeps the changed lists in the generator's settings file.
        /// </summary>
        public static void setChanged()
        {
            WonderKidGenerator.SaveToXML();
        }
    }

    /// <summary>
    /// Proxy of the wonderkid generator's probabilities, as the probabilities page names them:
    /// key (special), additional and normal attributes, and the call that keeps them.
    /// </summary>
    internal static class hg
    {
        public static GeneratorProbability cpq { get { return WonderKidGenerator.KeyAttributesProbabilities; } }
        public static GeneratorProbability cpr { get { return WonderKidGenerator.AdditionalKeyAttributesProbabilities; } }
        public static GeneratorProbability cpp { get { return WonderKidGenerator.NormalAttributesProbabilities; } }

        public static void cqh()
        {
            WonderKidGenerator.SaveToXML();
        }
    }
}
