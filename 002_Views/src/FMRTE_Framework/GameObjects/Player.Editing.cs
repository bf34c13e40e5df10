using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    partial class Player
    {
        /// <summary>
        /// Address of the player's club contract; 0 without one.
        /// </summary>
        public uint FIRST_CONTRACT_ADDRESS
        {
            get { return (uint)ProcessManager.ReadInt32(MemoryAddress + PlayerOffsets.ContractAddress); }
        }

        /// <summary>
        /// Address of the player's loan contract; 0 without one.
        /// </summary>
        public uint SECOND_CONTRACT_ADDRESS
        {
            get { return LoanContractAddress; }
        }

        /// <summary>
        /// Address of the player's personality block.
        /// </summary>
        internal uint PersonalityAddress
        {
            get { return (uint)ProcessManager.ReadInt32(MemoryAddress + PlayerOffsets.PersonalityAddress); }
        }

        /// <summary>
        /// How far into a player's record lies the address the game knows the player by, where
        /// the active object points.
        /// </summary>
        internal static int playerValueOffsetOld
        {
            get { return PlayerOffsets.AddressUsedInGame; }
        }

        /// <summary>
        /// The club the player's contract is with; null without one.
        /// </summary>
        public Club Club
        {
            get { return HasContract ? Contract.Club : null; }
        }

        #region Names the editors use

        public int Id
        {
            get { return ID; }
        }

        public string Name
        {
            get { return DisplayedName; }
        }

        public short Fitness
        {
            get { return MatchSharpness; }
            set { MatchSharpness = value; }
        }

        public short Jadeness
        {
            get { return Jadedness; }
            set { Jadedness = value; }
        }

        public bool InternationalRetirement
        {
            get { return HasInternationalRetirement; }
            set { HasInternationalRetirement = value; }
        }

        public List<Nation> NationalitiesList
        {
            get { return Nations; }
        }

        public Team Team
        {
            get
            {
                uint address = TeamAddress;
                return address > 0x1F ? new Team(address) : null;
            }
        }

        /// <summary>
        /// The player's average grades, overall and at the current ability.
        /// </summary>
        public short AveGrades
        {
            get { return ProcessManager.ReadInt16(MemoryAddress + Constants.PlayerOffsets.AVERAGE_GRADES); }
        }

        public short CAAveGrades
        {
            get { return ProcessManager.ReadInt16(MemoryAddress + Constants.PlayerOffsets.CA_AVERAGE_GRADES); }
        }

        public int FutureContractAddress
        {
            get { return ProcessManager.ReadInt32(MemoryAddress + PlayerOffsets.FutureContractAddress); }
            set { ProcessManager.WriteInt32(value, MemoryAddress + PlayerOffsets.FutureContractAddress); }
        }

        public byte Ethnicity
        {
            get { return ProcessManager.ReadByte(MemoryAddress + PlayerOffsets.Ethnicity); }
            set { ProcessManager.WriteByte(value, MemoryAddress + PlayerOffsets.Ethnicity); }
        }

        public byte HairColour
        {
            get { return ProcessManager.ReadByte(MemoryAddress + PlayerOffsets.HairColour); }
            set { ProcessManager.WriteByte(value, MemoryAddress + PlayerOffsets.HairColour); }
        }

        public byte SkinColour
        {
            get { return ProcessManager.ReadByte(MemoryAddress + PlayerOffsets.SkinColour); }
            set { ProcessManager.WriteByte(value, MemoryAddress + PlayerOffsets.SkinColour); }
        }

        #endregion

        public List<Relation> PersonalityArchive
        {
            get { return Relations; }
        }

        public int NumberOfRelations
        {
            get { return RelationsTotal; }
        }

        /// <summary>
        /// True while the player is away on an unexpired loan contract.
        /// </summary>
        public virtual bool IsOutOnLoan(int onLoanCheckSwitch)
        {
            return HasLoanContract;
        }

        /// <summary>
        /// The transfer status kept with the player's future contract.
        /// </summary>
        public byte FutureTransferStatus
        {
            get { return ProcessManager.ReadByte(MemoryAddress + Constants.PlayerOffsets.FUTURE_TRANSFER_STATUS); }
            set { ProcessManager.WriteByte(value, MemoryAddress + Constants.PlayerOffsets.FUTURE_TRANSFER_STATUS); }
        }

        /// <summary>
        /// The two players exchange their club and loan contracts; each contract then names its
        /// new holder.
        /// </summary>
        public void SwapContracts(Player other)
        {
            uint[] slots = ContractSlots(), otherSlots = other.ContractSlots();
            for (int i = 0; i < Math.Min(slots.Length, otherSlots.Length); i++)
            {
                int contract = ProcessManager.ReadInt32(slots[i]), otherContract = ProcessManager.ReadInt32(otherSlots[i]);
                ProcessManager.WriteInt32(otherContract, slots[i]);
                ProcessManager.WriteInt32(contract, otherSlots[i]);
                if (otherContract != 0)
                    new Contract((uint)otherContract).PersonPointer = PersonMemoryAddress;
                if (contract != 0)
                    new Contract((uint)contract).PersonPointer = other.PersonMemoryAddress;
            }
        }

        /// <summary>
        /// Where the player's contracts are kept: the club contract's slot, then the loan
        /// contract's where that is another slot.
        /// </summary>
        private uint[] ContractSlots()
        {
            uint slot = (uint)(MemoryAddress + PlayerOffsets.ContractAddress);
            uint loanSlot = (uint)(OtherContractsAddress + Constants.CareerOffsets.HAS_LOAN_CONTRACT_ADDRESS);
            return loanSlot == slot || OtherContractsAddress == 0 ? new[] { slot } : new[] { slot, loanSlot };
        }

        #region Home grown, competition registration, international withdrawal

        /// <summary>
        /// The club the player plays for: the loan club while he is on loan.
        /// </summary>
        private Club PlayingClub
        {
            get { return HasLoanContract ? LoanContract.Club : Contract.Club; }
        }

        /// <summary>
        /// Formed at his club: one of its teams is the target of his FormedAtClub relation.
        /// </summary>
        public bool IsHomeGrown()
        {
            return HasContract && HasRelationWithClub(PlayingClub);
        }

        /// <summary>
        /// Formed in his club's country.
        /// </summary>
        public bool IsCountryGrown()
        {
            return HasContract && HasRelationWithNation(PlayingClub.Nation);
        }

        public void MakeHomeGrown()
        {
            if (HasContract)
                MakeFormedAt<FormedAtClubRelation>(RelationSubType.FormedAtClub_15_21, (uint)TeamAddress);
        }

        public void MakeCountryGrown()
        {
            if (HasContract)
                MakeFormedAt<FormedAtCountryRelation>(RelationSubType.FormedAtCountry_15_21, (uint)PlayingClub.Nation.MemoryAddress);
        }

        /// <summary>
        /// Points the player's relation of kind T at target. Without one, the last relation of
        /// neither formed-at kind (the first relation when there is none) becomes one.
        /// </summary>
        private void MakeFormedAt<T>(RelationSubType subType, uint target) where T : Relation
        {
            List<Relation> relations = Relations;
            if (relations.Count == 0)
                return;
            Relation formed = relations.Find(r => r is T);
            if (formed == null)
            {
                Relation reused = relations.LastOrDefault(r => !(r is FormedAtClubRelation) && !(r is FormedAtCountryRelation)) ?? relations[0];
                formed = reused.Clone(subType);
            }
            formed.ObjectAddress = target;
        }

        /// <summary>
        /// Registers the player with his team for the European competitions: his competition
        /// registration names the team; without one, his last relation becomes it.
        /// </summary>
        public void RegisterToUEFA()
        {
            List<Relation> relations = Relations;
            if (relations.Count == 0)
                return;
            Relation registration = relations.Find(r => r.Type == RelationType.CompetitionRegistration)
                ?? relations[relations.Count - 1].Clone(RelationSubType.UEFARegistration);
            registration.ObjectAddress = (uint)TeamAddress;
        }

        /// <summary>
        /// Takes the player's withdrawals from international duty out of his relations.
        /// </summary>
        public void RemoveIntWithdrawal()
        {
            Relation withdrawal;
            while ((withdrawal = Relations.Find(r => r.Type == RelationType.InternationalWithdrawal)) != null)
                RemoveRelation(withdrawal);
        }

        #endregion

        #region Export

        /// <summary>
        /// The values the player page reads back from an exported file, by section and name:
        /// the person's own values in "aPlayer", then each attribute group.
        /// </summary>
        private List<KeyValuePair<string, List<KeyValuePair<string, string>>>> ExportSections()
        {
            var sections = new List<KeyValuePair<string, List<KeyValuePair<string, string>>>>();
            var person = new List<KeyValuePair<string, string>>
            {
                new KeyValuePair<string, string>("ClubID", Nation == null ? "" : Nation.ID.ToString()),
                new KeyValuePair<string, string>("DOB", Born.ToString("yyyy-MM-dd HH:mm")),
                new KeyValuePair<string, string>("IntCaps", IntCaps.ToString()),
                new KeyValuePair<string, string>("IntGoals", IntGoals.ToString()),
                new KeyValuePair<string, string>("U21Caps", U21Caps.ToString()),
                new KeyValuePair<string, string>("U21Goals", U21Goals.ToString()),
                new KeyValuePair<string, string>("Asking", WorldReputation.ToString()),
                new KeyValuePair<string, string>("ClubReputation", HomeReputation.ToString()),
                new KeyValuePair<string, string>("CurrentReputation", CurrentReputation.ToString()),
                new KeyValuePair<string, string>("CA", CA.ToString()),
                new KeyValuePair<string, string>("PA", PA.ToString()),
                new KeyValuePair<string, string>("Height", Height.ToString()),
                new KeyValuePair<string, string>("Weight", Weight.ToString())
            };
            sections.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>("aPlayer", person));
            var groups = new object[] { GoalKeeperAttributes, TechnicalAttributes, MentalAttributes, PhysicalAttributes, HiddenAttributes, PersonalityAttributes };
            foreach (object group in groups)
            {
                var values = group.GetType().GetProperties()
                    .Where(p => p.PropertyType == typeof(sbyte) && p.CanWrite)
                    .Select(p => new KeyValuePair<string, string>(p.Name, p.GetValue(group, null).ToString()))
                    .ToList();
                sections.Add(new KeyValuePair<string, List<KeyValuePair<string, string>>>(group.GetType().Name, values));
            }
            return sections;
        }

        /// <summary>
        /// Writes the player to an XML file the player page can load again: one element per
        /// section, one child element per value, the value in its attribute.
        /// </summary>
        public void ExportToXML(string path, out Exception exception)
        {
            exception = null;
            try
            {
                XmlDocument document = new XmlDocument();
                XmlElement root = document.CreateElement("Player");
                document.AppendChild(root);
                foreach (var section in ExportSections())
                {
                    XmlElement element = document.CreateElement(section.Key);
                    root.AppendChild(element);
                    foreach (var value in section.Value)
                    {
                        XmlElement child = document.CreateElement(value.Key);
                        child.SetAttribute("value", value.Value);
                        element.AppendChild(child);
                    }
                }
                document.Save(path);
            }
            catch (Exception e)
            {
                exception = e;
            }
        }

        /// <summary>
        /// Writes the player to a CSV file: a line of names (section.name) and a line of values.
        /// </summary>
        public void ExportToCSV(string path, out Exception exception)
        {
            exception = null;
            try
            {
                var values = ExportSections().SelectMany(s => s.Value.Select(v => new KeyValuePair<string, string>(s.Key + "." + v.Key, v.Value))).ToList();
                File.WriteAllLines(path, new[] { string.Join(",", values.Select(v => v.Key)), string.Join(",", values.Select(v => v.Value)) });
            }
            catch (Exception e)
            {
                exception = e;
            }
        }

        #endregion
    }
}
