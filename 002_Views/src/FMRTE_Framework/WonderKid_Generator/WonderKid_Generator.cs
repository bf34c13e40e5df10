/*
 * Defines the XML-serializable settings for the wonder kid generator: three sets of six range
 * weights, plus a key list and an additional list of strings for each of twelve two-letter
 * prefixes. GeneratorProbability stores its weights as bytes and exposes them twice: as
 * Range1–Range6 for XML, and as running totals getLevel_1–getLevel_6 for callers.
 * WonderKidXMLFormat owns one GeneratorProbability per attribute group and all twenty-four lists.
 * Every one of these is created by a field initializer, so a newly built or partly loaded object
 * holds defaults and empty lists rather than nulls.
 */
#region Imports
using System.Collections.Generic;
using System.Xml.Serialization;
#endregion

namespace FMRTE_Framework.WonderKid_Generator
{
    /// <summary>
    /// Holds six byte weights, one per range, in private fields. XmlSerializer reads and writes
    /// them under the AttributesProbabilities root through the writable Range1–Range6 properties;
    /// the read-only cumulative getLevel properties are left out of the XML.
    /// </summary>
    [System.Serializable]
    [XmlRootAttribute("AttributesProbabilities")]
    public class GeneratorProbability
    {
        /// <summary>
        /// These defaults stay in place whenever a value is not set or is absent from the loaded
        /// XML; together they sum to 42, the default getLevel_6. Because they are bytes, each
        /// weight is limited to 0–255.
        /// </summary>
        private byte Val_0_5 = 16;
        private byte Val_6_8 = 8;
        private byte Val_9_11 = 4;
        private byte Val_12_14 = 2;
        private byte Val_15_18 = 8;
        private byte Val_19_20 = 4;

        /// <summary>
        /// Range1 through Range6 map one to one, in order, onto Val_0_5 through Val_19_20. The
        /// setters store the value without checks, so a weight of zero is allowed and adds nothing
        /// to the running totals.
        /// </summary>
        public byte Range1
        {
            set { Val_0_5 = value; }
            get { return Val_0_5; }
        }

        public byte Range2
        {
            set { Val_6_8 = value; }
            get { return Val_6_8; }
        }

        public byte Range3
        {
            set { Val_9_11 = value; }
            get { return Val_9_11; }
        }

        public byte Range4
        {
            set { Val_12_14 = value; }
            get { return Val_12_14; }
        }

        public byte Range5
        {
            set { Val_15_18 = value; }
            get { return Val_15_18; }
        }

        public byte Range6
        {
            set { Val_19_20 = value; }
            get { return Val_19_20; }
        }

        /// <summary>
        /// Marked XmlIgnore because the value is derived from the stored weights and has no setter.
        /// Each getLevel returns the previous level plus one more weight, so the six never
        /// decrease.
        /// </summary>
        [XmlIgnore]
        public double getLevel_1
        {
            get { return Val_0_5; }
        }

        [XmlIgnore]
        public double getLevel_2
        {
            // The byte is added to the double from getLevel_1 in double arithmetic, so the sum
            // never wraps even at 255 per weight; with the defaults this gives 16 + 8 = 24.
            get { return getLevel_1 + Val_6_8; }
        }

        [XmlIgnore]
        public double getLevel_3
        {
            get { return getLevel_2 + Val_9_11; }
        }

        [XmlIgnore]
        public double getLevel_4
        {
            get { return getLevel_3 + Val_12_14; }
        }

        [XmlIgnore]
        public double getLevel_5
        {
            get { return getLevel_4 + Val_15_18; }
        }

        [XmlIgnore]
        public double getLevel_6
        {
            // The final total is the sum of all six weights: 16+8+4+2+8+4 = 42 by default, and at
            // most 6 × 255 = 1530. Each getter recomputes the whole chain from the current fields,
            // so a change to any Range shows up at once.
            get { return getLevel_5 + Val_19_20; }
        }
    }

    /// <summary>
    /// Root object of the generator's XML document. Every member is a public read/write property
    /// backed by a private field, which is the shape XmlSerializer needs to write and restore it.
    /// </summary>
    [System.Serializable]
    [XmlRootAttribute("WonderKidGenerator")]
    public class WonderKidXMLFormat
    {
        /// <summary>
        /// Each weight set starts with the GeneratorProbability defaults; if the XML omits one of
        /// these elements, the setter is never called and the default object remains.
        /// </summary>
        private GeneratorProbability normalAttributesProbabilities = new GeneratorProbability();
        private GeneratorProbability keyAttributesProbabilities = new GeneratorProbability();
        private GeneratorProbability additionalKeyAttributesProbabilities = new GeneratorProbability();

        /// <summary>
        /// Twelve pairs of key and additional string lists, one pair per two-letter prefix. Each
        /// starts empty, so reading any of them on a fresh object gives an empty list, not null.
        /// </summary>
        private List<string> gk_KeyAttributes = new List<string>();
        private List<string> gk_AdditionalAttributes = new List<string>();

        private List<string> sw_KeyAttributes = new List<string>();
        private List<string> sw_AdditionalAttributes = new List<string>();

        private List<string> fb_KeyAttributes = new List<string>();
        private List<string> fb_AdditionalAttributes = new List<string>();

        private List<string> dc_KeyAttributes = new List<string>();
        private List<string> dc_AdditionalAttributes = new List<string>();

        private List<string> wb_KeyAttributes = new List<string>();
        private List<string> wb_AdditionalAttributes = new List<string>();

        private List<string> dm_KeyAttributes = new List<string>();
        private List<string> dm_AdditionalAttributes = new List<string>();

        private List<string> mc_KeyAttributes = new List<string>();
        private List<string> mc_AdditionalAttributes = new List<string>();

        private List<string> wg_KeyAttributes = new List<string>();
        private List<string> wg_AdditionalAttributes = new List<string>();

        private List<string> am_KeyAttributes = new List<string>();
        private List<string> am_AdditionalAttributes = new List<string>();

        private List<string> fs_KeyAttributes = new List<string>();
        private List<string> fs_AdditionalAttributes = new List<string>();

        private List<string> ts_KeyAttributes = new List<string>();
        private List<string> ts_AdditionalAttributes = new List<string>();

        private List<string> wm_KeyAttributes = new List<string>();
        private List<string> wm_AdditionalAttributes = new List<string>();

        /// <summary>
        /// Each list setter stores the given reference as it is, so the caller and this object then
        /// share one list. Assigning null leaves the property null.
        /// </summary>
        public List<string> GK_KeyAttributes
        {
            set { gk_KeyAttributes = value; }
            get { return gk_KeyAttributes; }
        }

        public List<string> GK_AdditionalAttributes
        {
            set { gk_AdditionalAttributes = value; }
            get { return gk_AdditionalAttributes; }
        }

        public List<string> SW_KeyAttributes
        {
            set { sw_KeyAttributes = value; }
            get { return sw_KeyAttributes; }
        }

        public List<string> SW_AdditionalAttributes
        {
            set { sw_AdditionalAttributes = value; }
            get { return sw_AdditionalAttributes; }
        }

        public List<string> FB_KeyAttributes
        {
            set { fb_KeyAttributes = value; }
            get { return fb_KeyAttributes; }
        }

        public List<string> FB_AdditionalAttributes
        {
            set { fb_AdditionalAttributes = value; }
            get { return fb_AdditionalAttributes; }
        }


        public List<string> DC_KeyAttributes
        {
            set { dc_KeyAttributes = value; }
            get { return dc_KeyAttributes; }
        }

        public List<string> DC_AdditionalAttributes
        {
            set { dc_AdditionalAttributes = value; }
            get { return dc_AdditionalAttributes; }
        }

        public List<string> WB_KeyAttributes
        {
            set { wb_KeyAttributes = value; }
            get { return wb_KeyAttributes; }
        }

        public List<string> WB_AdditionalAttributes
        {
            set { wb_AdditionalAttributes = value; }
            get { return wb_AdditionalAttributes; }
        }

        public List<string> DM_KeyAttributes
        {
            set { dm_KeyAttributes = value; }
            get { return dm_KeyAttributes; }
        }

        public List<string> DM_AdditionalAttributes
        {
            set { dm_AdditionalAttributes = value; }
            get { return dm_AdditionalAttributes; }
        }


        public List<string> MC_KeyAttributes
        {
            set { mc_KeyAttributes = value; }
            get { return mc_KeyAttributes; }
        }

        public List<string> MC_AdditionalAttributes
        {
            set { mc_AdditionalAttributes = value; }
            get { return mc_AdditionalAttributes; }
        }

        public List<string> WM_KeyAttributes
        {
            set { wm_KeyAttributes = value; }
            get { return wm_KeyAttributes; }
        }

        public List<string> WM_AdditionalAttributes
        {
            set { wm_AdditionalAttributes = value; }
            get { return wm_AdditionalAttributes; }
        }

        public List<string> WG_KeyAttributes
        {
            set { wg_KeyAttributes = value; }
            get { return wg_KeyAttributes; }
        }

        public List<string> WG_AdditionalAttributes
        {
            set { wg_AdditionalAttributes = value; }
            get { return wg_AdditionalAttributes; }
        }


        public List<string> AM_KeyAttributes
        {
            set { am_KeyAttributes = value; }
            get { return am_KeyAttributes; }
        }

        public List<string> AM_AdditionalAttributes
        {
            set { am_AdditionalAttributes = value; }
            get { return am_AdditionalAttributes; }
        }


        public List<string> FS_KeyAttributes
        {
            set { fs_KeyAttributes = value; }
            get { return fs_KeyAttributes; }
        }

        public List<string> FS_AdditionalAttributes
        {
            set { fs_AdditionalAttributes = value; }
            get { return fs_AdditionalAttributes; }
        }


        public List<string> TS_KeyAttributes
        {
            set { ts_KeyAttributes = value; }
            get { return ts_KeyAttributes; }
        }

        public List<string> TS_AdditionalAttributes
        {
            set { ts_AdditionalAttributes = value; }
            get { return ts_AdditionalAttributes; }
        }

        /// <summary>
        /// Like the list setters, these replace the whole weight set by reference with no null
        /// check; the getLevel totals then come from whichever object was assigned.
        /// </summary>
        public GeneratorProbability NormalAttributesProbabilities
        {
            set { normalAttributesProbabilities = value; }
            get { return normalAttributesProbabilities; }
        }

        public GeneratorProbability KeyAttributesProbabilities
        {
            set { keyAttributesProbabilities = value; }
            get { return keyAttributesProbabilities; }
        }

        public GeneratorProbability AdditionalKeyAttributesProbabilities
        {
            set { additionalKeyAttributesProbabilities = value; }
            get { return additionalKeyAttributesProbabilities; }
        }
    }
}
