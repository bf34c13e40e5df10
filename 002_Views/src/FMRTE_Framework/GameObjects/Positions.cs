/*
 * Reads and writes a player's per-position ratings and builds summaries from them. Each rating is
 * a signed byte kept under a key formed from MemoryAddress plus that position's offset. Group
 * getters take the highest rating in a line (defender, wing-back, midfielder, attacking
 * midfielder) or a side (right, centre, left), floored at zero. PositionsDesc and PositionsDescVal
 * turn those groups, plus goalkeeper, defensive midfielder and striker ratings of at least 20,
 * into a short text and a number. Nothing is cached, so every derived getter re-reads the ratings
 * and reflects the latest writes.
 */
using System.Linq;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Keeps no state of its own beyond what BaseObject holds from the constructor address, so
    /// every value comes from the rating properties below.
    /// </summary>
    internal sealed class Positions : BaseObject
    {
        public Positions(uint address) : base(address)
        {
        }

        /// <summary>
        /// Because the running maximum starts at 0, zero or negative ratings count as no rating.
        /// For example, DL -1, DR 0 and DC 12 give 12, and all-negative ratings give 0.
        /// </summary>
        public int Defender
        {
            get
            {
                int max = 0;
                if (DefenderLeft > max) max = DefenderLeft;
                if (DefenderRight > max) max = DefenderRight;
                if (DefenderCentral > max) max = DefenderCentral;
                return max;
            }
        }

        /// <summary>
        /// Wing-backs have only left and right ratings, so this group has two parts and no central
        /// one.
        /// </summary>
        public int WingBack
        {
            get
            {
                int max = 0;
                if (WingBackLeft > max) max = WingBackLeft;
                if (WingBackRight > max) max = WingBackRight;
                return max;
            }
        }

        /// <summary>
        /// DefensiveMidfielder is not part of this group; it is only checked against the threshold
        /// of 20 in the description getters.
        /// </summary>
        public int Midfielder
        {
            get
            {
                int max = 0;
                if (MidfielderLeft > max) max = MidfielderLeft;
                if (MidfielderCentral > max) max = MidfielderCentral;
                if (MidfielderRight > max) max = MidfielderRight;
                return max;
            }
        }

        /// <summary>
        /// Same max-from-zero rule as the other lines, over the three attacking midfield ratings.
        /// </summary>
        public int AttackingMidfielder
        {
            get
            {
                int max = 0;
                if (AttackingMidLeft > max) max = AttackingMidLeft;
                if (AttackingMidCentral > max) max = AttackingMidCentral;
                if (AttackingMidRight > max) max = AttackingMidRight;
                return max;
            }
        }

        /// <summary>
        /// Spans all four lines on the right flank. For example, DR 5, WBR 14, MR 0 and AMR 9 give
        /// 14.
        /// </summary>
        public int Right
        {
            get
            {
                int max = 0;
                if (DefenderRight > max) max = DefenderRight;
                if (WingBackRight > max) max = WingBackRight;
                if (MidfielderRight > max) max = MidfielderRight;
                if (AttackingMidRight > max) max = AttackingMidRight;
                return max;
            }
        }

        /// <summary>
        /// Mirrors Right with the left-hand ratings of all four lines.
        /// </summary>
        public int Left
        {
            get
            {
                int max = 0;
                if (DefenderLeft > max) max = DefenderLeft;
                if (WingBackLeft > max) max = WingBackLeft;
                if (MidfielderLeft > max) max = MidfielderLeft;
                if (AttackingMidLeft > max) max = AttackingMidLeft;
                return max;
            }
        }

        /// <summary>
        /// Only three central ratings exist among the lines, since wing-backs have none;
        /// DefensiveMidfielder and Striker stay out of this group.
        /// </summary>
        public int Centre
        {
            get
            {
                int max = 0;
                if (DefenderCentral > max) max = DefenderCentral;
                if (MidfielderCentral > max) max = MidfielderCentral;
                if (AttackingMidCentral > max) max = AttackingMidCentral;
                return max;
            }
        }

        public string PositionsDesc
        {
            get
            {
                // Each group name is added with a leading space, so the text always starts with a
                // space that is removed at the end.
                string desc = "";
                if (Defender > 0)
                    desc = string.Concat(desc, " ", StringResources.DefenderShortDesc);
                if (WingBack > 0)
                    desc = string.Concat(desc, " ", StringResources.WingBackShortDesc);
                if (Midfielder > 0)
                    desc = string.Concat(desc, " ", StringResources.MidfielderShortDesc);
                if (AttackingMidfielder > 0)
                    desc = string.Concat(desc, " ", StringResources.AttackingMidfielderShortDesc);
                // The sides are appended in the order right, centre, left, which differs from the
                // order of the side properties.
                if (Right > 0)
                    desc = string.Concat(desc, " ", StringResources.RightLongDesc);
                if (Centre > 0)
                    desc = string.Concat(desc, " ", StringResources.CentreLongDesc);
                if (Left > 0)
                    desc = string.Concat(desc, " ", StringResources.LeftLongDesc);
                // This space separates the side names from the goalkeeper, defensive midfielder
                // and striker codes, which follow with no space between them. It also makes the
                // string at least one character long, so the Substring call below stays in range.
                desc = string.Concat(desc, " ");
                // The condition holds only when the rating is 20 or more. A goalkeeper rating of
                // 19 adds nothing, while 20 adds the code, unlike the groups, where any positive
                // value counts.
                if ((Goalkeeper < 20 ? 1 : 0) == 0)
                    desc = string.Concat(desc, StringResources.GoalkeeperShortDesc);
                if ((DefensiveMidfielder < 20 ? 1 : 0) == 0)
                    desc = string.Concat(desc, StringResources.DefensiveMidfielderShortDesc);
                if ((Striker < 20 ? 1 : 0) == 0)
                    desc = string.Concat(desc, StringResources.StrikerShortDesc);
                // Drops the first character. With no qualifying ratings the string is a single
                // space and the result is empty. With only Defender and Centre positive it is
                // DefenderShortDesc, a space, CentreLongDesc and a trailing space.
                desc = desc.Substring(1, desc.Length - 1);
                return desc;
            }
        }

        public int PositionsDescVal
        {
            get
            {
                // Every group value is read once into a local, so the comparison chain does not
                // repeat the underlying reads for each test.
                int result = 0;
                int defender = Defender;
                int wingBack = WingBack;
                int midfielder = Midfielder;
                int attackingMidfielder = AttackingMidfielder;
                int right = Right;
                int centre = Centre;
                int left = Left;
                // Picks the first group, in the order defender, wing-back, midfielder, attacking
                // midfielder, right, centre, left, that is not smaller than any other group, so
                // ties go to the earlier one. For example, DC 10 and DR 10 make Defender, Right
                // and Centre all 10, and index 1 wins. Since the largest value always passes its
                // own test, one branch always matches.
                if (defender >= wingBack && defender >= midfielder && defender >= attackingMidfielder && defender >= right && defender >= centre && defender >= left)
                    result = 1;
                else if (wingBack >= defender && wingBack >= midfielder && wingBack >= attackingMidfielder && wingBack >= right && wingBack >= centre && wingBack >= left)
                    result = 2;
                else if (midfielder >= defender && midfielder >= wingBack && midfielder >= attackingMidfielder && midfielder >= right && midfielder >= centre && midfielder >= left)
                    result = 3;
                else if (attackingMidfielder >= defender && attackingMidfielder >= midfielder && attackingMidfielder >= wingBack && attackingMidfielder >= right && attackingMidfielder >= centre && attackingMidfielder >= left)
                    result = 4;
                else if (right >= defender && right >= midfielder && right >= attackingMidfielder && right >= wingBack && right >= centre && right >= left)
                    result = 5;
                else if (centre >= defender && centre >= midfielder && centre >= attackingMidfielder && centre >= right && centre >= wingBack && centre >= left)
                    result = 6;
                else if (left >= defender && left >= midfielder && left >= attackingMidfielder && left >= right && left >= centre && left >= wingBack)
                    result = 7;
                // The added offsets go by which line has a positive rating as well as by the
                // winning index. For example, DefenderCentral 15 and MidfielderCentral 20 give
                // index 3 (midfielder), and the positive Midfielder then makes it 3 + 13 = 16.
                if (Defender > 0 && result == 1)
                    result += 11;
                // Only the check for the winning index can fire. The winning group is the largest,
                // so it is zero only when all groups are zero, and result then stays 1. Otherwise
                // index 1 becomes 12, 2 becomes 14 and so on up to 7 becoming 24.
                if (WingBack > 0 && result == 2)
                    result += 12;
                if (Midfielder > 0 && result == 3)
                    result += 13;
                if (AttackingMidfielder > 0 && result == 4)
                    result += 14;
                if (Right > 0 && result == 5)
                    result += 15;
                if (Centre > 0 && result == 6)
                    result += 16;
                if (Left > 0 && result == 7)
                    result += 17;
                if (result == 0)
                {
                    if ((Goalkeeper < 20 ? 1 : 0) == 0)
                        result += 18;
                    if ((DefensiveMidfielder < 20 ? 1 : 0) == 0)
                        result += 19;
                    if ((Striker < 20 ? 1 : 0) == 0)
                    {
                        int go = result;
                        result = go + 20;
                    }
                }
                return result;
            }
        }

        /// <summary>
        /// The getter and the setter build the same key from MemoryAddress and Offsets.PosGK, so a
        /// value written here is read back from the same place. Only the threshold checks use this
        /// rating.
        /// </summary>
        public sbyte Goalkeeper
        {
            get
            {
                return XmlHelper.ParseSByte(XmlHelper.AppendHashTag(MemoryAddress + Offsets.PosGK));
            }
            set
            {
                XmlHelper.SetXmlValue(value, XmlHelper.AppendHashTag(MemoryAddress + Offsets.PosGK));
            }
        }

        /// <summary>
        /// No group, description or value getter reads this rating; it is reachable only through
        /// this property.
        /// </summary>
        public sbyte Sweeper
        {
            get
            {
                return XmlHelper.ParseSByte(XmlHelper.AppendHashTag(MemoryAddress + Offsets.PosSWP));
            }
            set
            {
                XmlHelper.SetXmlValue(value, XmlHelper.AppendHashTag(MemoryAddress + Offsets.PosSWP));
            }
        }

        /// <summary>
        /// Like Goalkeeper, this rating counts in the summaries only when it is 20 or more.
        /// </summary>
        public sbyte Striker
        {
            get
            {
                return XmlHelper.ParseSByte(XmlHelper.AppendHashTag(MemoryAddress + Offsets.PosST));
            }
            set
            {
                XmlHelper.SetXmlValue(value, XmlHelper.AppendHashTag(MemoryAddress + Offsets.PosST));
            }
        }

        public sbyte AttackingMidCentral
        {
            get
            {
                return XmlHelper.ParseSByte(XmlHelper.AppendHashTag(MemoryAddress + Offsets.PosAMC));
            }
            set
            {
                XmlHelper.SetXmlValue(value, XmlHelper.AppendHashTag(MemoryAddress + Offsets.PosAMC));
            }
        }

        public sbyte AttackingMidLeft
        {
            get
            {
                return XmlHelper.ParseSByte(XmlHelper.AppendHashTag(MemoryAddress + Offsets.PosAML));
            }
            set
            {
                XmlHelper.SetXmlValue(value, XmlHelper.AppendHashTag(MemoryAddress + Offsets.PosAML));
            }
        }

        public sbyte AttackingMidRight
        {
            get
            {
                return XmlHelper.ParseSByte(XmlHelper.AppendHashTag(MemoryAddress + Offsets.PosAMR));
            }
            set
            {
                XmlHelper.SetXmlValue(value, XmlHelper.AppendHashTag(MemoryAddress + Offsets.PosAMR));
            }
        }

        /// <summary>
        /// Feeds both Defender and Centre, so a single central defender rating can make both groups
        /// positive.
        /// </summary>
        public sbyte DefenderCentral
        {
            get
            {
                return XmlHelper.ParseSByte(XmlHelper.AppendHashTag(MemoryAddress + Offsets.PosDC));
            }
            set
            {
                XmlHelper.SetXmlValue(value, XmlHelper.AppendHashTag(MemoryAddress + Offsets.PosDC));
            }
        }

        public sbyte DefenderLeft
        {
            get
            {
                return XmlHelper.ParseSByte(XmlHelper.AppendHashTag(MemoryAddress + Offsets.PosDL));
            }
            set
            {
                XmlHelper.SetXmlValue(value, XmlHelper.AppendHashTag(MemoryAddress + Offsets.PosDL));
            }
        }

        public sbyte DefenderRight
        {
            get
            {
                return XmlHelper.ParseSByte(XmlHelper.AppendHashTag(MemoryAddress + Offsets.PosDR));
            }
            set
            {
                XmlHelper.SetXmlValue(value, XmlHelper.AppendHashTag(MemoryAddress + Offsets.PosDR));
            }
        }

        public sbyte DefensiveMidfielder
        {
            get
            {
                return XmlHelper.ParseSByte(XmlHelper.AppendHashTag(MemoryAddress + Offsets.PosDM));
            }
            set
            {
                XmlHelper.SetXmlValue(value, XmlHelper.AppendHashTag(MemoryAddress + Offsets.PosDM));
            }
        }

        public sbyte MidfielderCentral
        {
            get
            {
                return XmlHelper.ParseSByte(XmlHelper.AppendHashTag(MemoryAddress + Offsets.PosMC));
            }
            set
            {
                XmlHelper.SetXmlValue(value, XmlHelper.AppendHashTag(MemoryAddress + Offsets.PosMC));
            }
        }

        public sbyte MidfielderLeft
        {
            get
            {
                return XmlHelper.ParseSByte(XmlHelper.AppendHashTag(MemoryAddress + Offsets.PosML));
            }
            set
            {
                XmlHelper.SetXmlValue(value, XmlHelper.AppendHashTag(MemoryAddress + Offsets.PosML));
            }
        }

        public sbyte MidfielderRight
        {
            get
            {
                return XmlHelper.ParseSByte(XmlHelper.AppendHashTag(MemoryAddress + Offsets.PosMR));
            }
            set
            {
                XmlHelper.SetXmlValue(value, XmlHelper.AppendHashTag(MemoryAddress + Offsets.PosMR));
            }
        }

        /// <summary>
        /// Counts toward WingBack and Left but not Centre, because there is no central wing-back
        /// rating.
        /// </summary>
        public sbyte WingBackLeft
        {
            get
            {
                return XmlHelper.ParseSByte(XmlHelper.AppendHashTag(MemoryAddress + Offsets.PosWBL));
            }
            set
            {
                XmlHelper.SetXmlValue(value, XmlHelper.AppendHashTag(MemoryAddress + Offsets.PosWBL));
            }
        }

        public sbyte WingBackRight
        {
            get
            {
                return XmlHelper.ParseSByte(XmlHelper.AppendHashTag(MemoryAddress + Offsets.PosWBR));
            }
            set
            {
                XmlHelper.SetXmlValue(value, XmlHelper.AppendHashTag(MemoryAddress + Offsets.PosWBR));
            }
        }
    
        /// <summary>
        /// Where each position rating lies from the player's address (README, "Tables without
        /// values").
        /// </summary>
        private static class Offsets
        {
            /// <summary>
            /// Holds one static offset per rating. Each property reads its offset on every access,
            /// so a change here affects every Positions instance at once.
            /// </summary>
            public static int PosGK, PosSWP, PosDL, PosDC, PosDR, PosWBL, PosWBR, PosDM, PosML, PosMC, PosMR, PosAML, PosAMC, PosAMR, PosST;
        }
    }
}
