/*
 * Exposes a staff member's values by reading and writing game memory at fixed offsets from the
 * object's Address through BaseAttributesValue. Scalar properties such as ability and reputation
 * map one-to-one to single memory slots, while the attribute-group properties return fresh wrapper
 * objects built from a base address. Knowledge is reached indirectly: a pointer stored at the
 * knowledge offset leads to a count byte and, from there, to an array of entries. A derived
 * training star rating is computed from coaching and mental attributes, and setting it writes the
 * same value to all four of those attributes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace FMRTE_Framework.GameObjects
{
    /// <summary>
    /// Represents a staff objcet
    /// </summary>
    internal partial class Staff : Person
    {
        /// <summary>
        /// Returns the national team memeber's job string.
        /// </summary>
        /// <returns>The locaized string.</returns>
        public string NationalTeamJob
        {
            get
            {
                // string.Concat on a single object gives its ToString text, or an empty string
                // when GetNationalTeam returns null, so the formats below never receive a null
                // name.
                string nationalTeamJobName = string.Concat(Globals.Game.GetNationalTeam(this));
                // Both the department-query format and the plain team-job format are filled with
                // the same team name, and both are passed to the translator together.
                return Translator.GetString(
                            string.Format(STRINGS.MW_NATIONAL_TEAM_JOB, nationalTeamJobName, STRINGS.MW_DEPARTMENT_QUERY),
                            string.Format(STRINGS.MW_TEAM_JOB, nationalTeamJobName));
            }
        }

        /// <summary>
        /// Returns true if the staff has a club contract.
        /// </summary>
        public virtual bool HasContract
        {
            get
            {
                // Any ContractType other than TYPE.NONE counts as a contract.
                return ContractType == TYPE.NONE ? false : true;
            }
        }


        /// <summary>
        /// Returns true if the staff has a national team contract.
        /// </summary>
        public virtual bool HasNationalTeamContract
        {
            get
            {
                // The expression parses as (archived || no contract) ? false : true, so the result
                // matches HasContract except that archived staff always report false.
                return Globals.Game.IsArchived(this) || ContractType == TYPE.NONE ? false : true;
            }
        }


        /// <summary>
        /// Gets or sets the current ability.
        /// </summary>
        public virtual int CA
        {
            get
            {
                // The offset is added to Address before wrapping it in an IntPtr, so every read
                // and write here targets the slot for this one staff object; the other scalar
                // properties below follow the same pattern.
                return BaseAttributesValue.GetValue(new IntPtr(Address + STAFF_CONST.CA_OFFSET));
            }
            set
            {
                BaseAttributesValue.SetValue(value, new IntPtr(Address + STAFF_CONST.CA_OFFSET));
            }
        }

        /// <summary>
        /// Gets or sets the potential ability
        /// </summary>
        public virtual int PA
        {
            get
            {
                return BaseAttributesValue.GetValue(new IntPtr(Address + STAFF_CONST.PA_OFFSET));
            }
            set
            {
                BaseAttributesValue.SetValue(value, new IntPtr(Address + STAFF_CONST.PA_OFFSET));
            }
        }

        /// <summary>
        /// Gets or sets the world reputation
        /// </summary>
        public virtual short WorldReputation
        {
            get
            {
                return BaseAttributesValue.GetValue(new IntPtr(Address + STAFF_CONST.WORLDREPUTATION_OFFSET));
            }
            set
            {
                BaseAttributesValue.SetValue(value, new IntPtr(Address + STAFF_CONST.WORLDREPUTATION_OFFSET));
            }
        }


        /// <summary>
        /// Gets or sets the current reputation
        /// </summary>
        public virtual short CurrentReputation
        {
            get
            {
                return BaseAttributesValue.GetValue(new IntPtr(Address + STAFF_CONST.CURRENTREPUTATION_OFFSET));
            }
            set
            {
                BaseAttributesValue.SetValue(value, new IntPtr(Address + STAFF_CONST.CURRENTREPUTATION_OFFSET));
            }
        }


        /// <summary>
        /// Gets or sets the home reputation
        /// </summary>
        public virtual short HomeReputation
        {
            get
            {
                return BaseAttributesValue.GetValue(new IntPtr(Address + STAFF_CONST.HOMEREPUTATION_OFFSET));
            }
            set
            {
                BaseAttributesValue.SetValue(value, new IntPtr(Address + STAFF_CONST.HOMEREPUTATION_OFFSET));
            }

        }

        /// <summary>
        /// Gets the chairman attributes.
        /// </summary>
        public ChairmanAttributes ChairmanAttributes
        {
            // A new wrapper is built on every access and nothing is cached, so each read reflects
            // the current memory.
            get { return new ChairmanAttributes(Address + STAFF_CONST.STAFF_ADDRESS_CHAIRMAN_BASE); }
        }


        /// <summary>
        /// Gets the coaching abilities.
        /// </summary>
        public virtual CoachingAttributes CoachingAttributes
        {
            // The coaching, mental, non-tactical, tactical and chairman wrappers are all built
            // from the same base address, Address plus STAFF_ADDRESS_CHAIRMAN_BASE.
            get { return new CoachingAttributes(Address + STAFF_CONST.STAFF_ADDRESS_CHAIRMAN_BASE); }
        }


        /// <summary>
        /// Gets the mental abilities.
        /// </summary>
        public virtual StaffMentalAttributes StaffMentalAttributes
        {
            get { return new StaffMentalAttributes(Address + STAFF_CONST.STAFF_ADDRESS_CHAIRMAN_BASE); }
        }

        /// <summary>
        /// Gets the staff personality.
        /// </summary>
        public PersonalityAttributes StaffPersonality
        {
            // Unlike the other groups, personality is read from PersonalityAddress rather than an
            // offset of Address.
            get { return new PersonalityAttributes(PersonalityAddress); }
        }

        /// <summary>
        /// Gets the non tactical abilities.
        /// </summary>
        public NonTacticalAttributes NonTacticalAttributes
        {
            get { return new NonTacticalAttributes(Address + STAFF_CONST.STAFF_ADDRESS_CHAIRMAN_BASE); }
        }


        /// <summary>
        /// Gets the manager roles.
        /// </summary>
        public virtual RolesAttributes RolesAttributes
        {
            get
            {
                // Roles start from STAFF_ADDRESS_BASE rather than this object's Address, and the
                // per-staff part comes entirely from the offset lookup.
                ulong baseAddress = STAFF_ADDRESS_BASE;
                short offset = Globals.Offsets.GetRolesOffset(this);
                // The short offset is widened to long before it is added, so a negative offset
                // moves the address backwards instead of wrapping.
                IntPtr address = new IntPtr((long)baseAddress + offset);
                // RolesAttributes receives the uint value stored at the address, not the address
                // itself.
                return new RolesAttributes(BaseAttributesValue.GetUIntValue(address));
            }
        }

        /// <summary>
        /// Gets the coach tactical attributes.
        /// </summary>
        public TacticalAttributes TacticalAttributes
        {
            get { return new TacticalAttributes(Address + STAFF_CONST.STAFF_ADDRESS_CHAIRMAN_BASE); }
        }






        /// <summary>
        /// Gets the total knowledge.
        /// </summary>
        public virtual byte KnowledgeTotal
        {
            get
            {
                // The slot at ADDRESS_KNOWLEDGE_START holds a pointer; the count is taken from the
                // word it points to by applying KNOWLEDGE_MASK.
                uint address = BaseAttributesValue.GetUIntValue(new IntPtr(Address + STAFF_CONST.ADDRESS_KNOWLEDGE_START));
                return (byte)BaseAttributesValue.GetByteFromWord(new IntPtr(address), KNOWLEDGE_MASK);
            }
        }

        /// <summary>
        /// Gets the adderss of the saved TTM knowledge in bytes.
        /// </summary>
        public virtual int KnowledgeAddress
        {
            get
            {
                // This reads the same slot as KnowledgeTotal, but as a signed int, and returns the
                // pointer itself rather than following it.
                return BaseAttributesValue.GetIntValue(new IntPtr(Address + STAFF_CONST.ADDRESS_KNOWLEDGE_START));
            }
        }

        /// <summary>
        /// Gets the total trained TTMs.
        /// </summary>
        public virtual List<Knowledge> Knowledge
        {
            get
            {
                int ttLength = KnowledgeTotal;
                // A count at or above TT_SLOTS is treated as unusable and yields null instead of a
                // list, so callers must check for null.
                if (ttLength < TT_SLOTS)
                {
                    // The array base is another pointer, read at KnowledgeAddress +
                    // SAVE_DATA_OFFSET - DATUM_SIZE.
                    int address = BaseAttributesValue.GetIntValue(new IntPtr(KnowledgeAddress + SAVE_DATA_OFFSET - STAFF_CONST.DATUM_SIZE));
                    List<Knowledge> knowledges = new List<Knowledge>();
                    // for each knowledge
                    for (int i = KNOWLEDGE_INIT_INDEX; i < ttLength; i++)
                    {
                        // Entries sit KNOWLEDGE_STRIDE bytes apart. For example, with a count of 3
                        // and a start index of 0, uint values are read at base, base + stride and
                        // base + 2 × stride.
                        knowledges.Add(new Knowledge(BaseAttributesValue.GetUIntValue(new IntPtr(address + KNOWLEDGE_STRIDE * i))));
                    }
                    return knowledges;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns the object's name.
        /// </summary>
        public override string ToString()
        {
            // The display name comes from ObjectName, so lists and bindings show the name instead
            // of the type.
            return ObjectName(this);
        }

        #region FMRTE_EDIT

        /// <summary>
        /// Gets or sets the strength and aerobics training stars.
        /// </summary>
        [ShowInGUI(false)]
        public byte Stars_Strength_Aerobics
        {
            get
            {
                // Determination, Discipline and Motivating carry equal weight in the mental half
                // of the score.
                int STR_Criteria = StaffMentalAttributes.Determination
                                            + StaffMentalAttributes.Discipline +
                                             StaffMentalAttributes.Motivating;
                // Fitness is weighted by Criteria_Ratio_for_MIN and the mental sum by
                // Criteria_Ratio_for_STR.
                int CriteriaSum = CoachingAttributes.Fitness * Criteria_Ratio_for_MIN + STR_Criteria * Criteria_Ratio_for_STR;
                
                // Below 200 the rating is one star; after that each band is 265 wide, capped at
                // seven. For example, a sum of 500 falls in [465, 730) and gives 3, and 1525 or
                // more gives 7.
                if (CriteriaSum < 200)
									return 1;
								else if (CriteriaSum < 465 && CriteriaSum >= 200)
									return 2;
								else if (CriteriaSum < 730 && CriteriaSum >= 465)
									return 3;
								else if (CriteriaSum < 995 && CriteriaSum >= 730)
									return 4;
								else if (CriteriaSum < 1260 && CriteriaSum >= 995)
									return 5;
								else if (CriteriaSum < 1525 && CriteriaSum >= 1260)
									return 6;
								else
									return 7;
            }
            set
            {
                		 // Writes happen only when Globals.StaffList holds an entry at this same
                		 // Address; otherwise the assignment is silently ignored.
                		 if (Globals.StaffList.Find(m => m.Address == Address) != null)
                		 {
                		 		// Each level writes 3 × (level − 1) to Fitness and all three
                		 		// mental attributes, so 1 writes 0 and 7 writes 18. Any value
                		 		// outside 1–7 matches no case and leaves memory unchanged.
                		 		switch(value)
                		 		{
                		 			case 1:
                		 				CoachingAttributes.Fitness = 0;
                		 				StaffMentalAttributes.Determination = 0;
                		 				StaffMentalAttributes.Discipline = 0;
                		 				StaffMentalAttributes.Motivating = 0;
                		 				break;
                		 			case 2:
                		 				CoachingAttributes.Fitness = 3;
                		 				StaffMentalAttributes.Determination = 3;
                		 				StaffMentalAttributes.Discipline = 3;
                		 				StaffMentalAttributes.Motivating = 3;
                		 				break;
                		 			case 3:
                		 				CoachingAttributes.Fitness = 6;
                		 				StaffMentalAttributes.Determination = 6;
                		 				StaffMentalAttributes.Discipline = 6;
                		 				StaffMentalAttributes.Motivating = 6;
                		 				break;
                		 			case 4:
                		 				CoachingAttributes.Fitness = 9;
                		 				StaffMentalAttributes.Determination = 9;
                		 				StaffMentalAttributes.Discipline = 9;
                		 				StaffMentalAttributes.Motivating = 9;
                		 				break;
                		 			case 5:
                		 				CoachingAttributes.Fitness = 12;
                		 				StaffMentalAttributes.Determination = 12;
                		 				StaffMentalAttributes.Discipline = 12;
                		 				StaffMentalAttributes.Motivating = 12;
                		 				break;
                		 			case 6:
                		 				CoachingAttributes.Fitness = 15;
                		 				StaffMentalAttributes.Determination = 15;
                		 				StaffMentalAttributes.Discipline = 15;
                		 				StaffMentalAttributes.Motivating = 15;
                		 				break;
                		 			case 7:
                		 				CoachingAttributes.Fitness = 18;
                		 				StaffMentalAttributes.Determination = 18;
                		 				StaffMentalAttributes.Discipline = 18;
                		 				StaffMentalAttributes.Motivating = 18;
                		 				break;
                		 		}
                		 }
            }
        }
        #endregion        
    }
}
