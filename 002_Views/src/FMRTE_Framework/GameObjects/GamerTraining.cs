/*
 * Wraps one record in the running game's memory, located by the base pointingAddress inherited
 * from BaseObject. Each property adds a field offset from cGamerTraining and reads or writes
 * through the Get, Set, GetString and SetString helpers, so values are read live and only the
 * search string is cached. Name, nation and relation data are reached through stored pointers. The
 * client list follows an array of pointers and compares each entry's first word with the game
 * version's vtables to tell players from staff. DisplayedName feeds ToString, and SearchableNames
 * joins the three names for filtering.
 */
using System;
using System.Collections.Generic;
using static FMRTE_Framework.GameFunctions;

namespace FMRTE_Framework.GameObjects
{
    [Serializable]
    sealed class GamerTraining : BaseObject
    {
        public GamerTraining(int address) : base(address) { }
        public string SearchableNames
        {
            get
            {
                // Built on first read and then kept; it is rebuilt only while the cached value is
                // null or empty, so a later name change through the setters leaves the old text in
                // place for this instance.
                if (string.IsNullOrEmpty(_searchableNames))
                {
                    _searchableNames = string.Concat(FirstName, Constants.Text(17064), LastName, Constants.Text(17064), Nickname);
                    // Normalised with StripSpecialChars so that search matching compares against
                    // the cleaned form of the joined names.
                    _searchableNames = _searchableNames.StripSpecialChars();
                }

                return _searchableNames;
            }
        }

        public int AddressUsedInGame
        {
            get
            {
                // Returns an address rather than a value read from memory: the base plus a fixed
                // offset, with no dereference.
                return pointingAddress + cGamerTraining.AddressUsedInGame;
            }
        }

        public int FirstNameAddress
        {
            get
            {
                // Reads the stored pointer itself; FirstName passes this same slot to GetString to
                // get the text.
                return Get<int>(pointingAddress + cGamerTraining.FirstNameAddress);
            }
            set
            {
                Set(value, pointingAddress + cGamerTraining.FirstNameAddress);
            }
        }

        public int LastNameAddress
        {
            get
            {
                return Get<int>(pointingAddress + cGamerTraining.LastNameAddress);
            }
            set
            {
                Set(value, pointingAddress + cGamerTraining.LastNameAddress);
            }
        }

        public int NickNameAddress
        {
            get
            {
                return Get<int>(pointingAddress + cGamerTraining.NickNameAddress);
            }
            set
            {
                Set(value, pointingAddress + cGamerTraining.NickNameAddress);
            }
        }

        public int ID
        {
            get
            {
                return Get<int>(pointingAddress + cGamerTraining.ID);
            }
        }

        public bool IsRegen
        {
            get
            {
                // Masks the ID with a constant bit pattern. Only when every bit of the mask is set
                // in the ID does the first constant decide the result; otherwise the second
                // constant does.
                uint num1 = (uint)Constants.Int(43644);
                uint num2 = (uint)ID & num1;
                return num2 == num1 ? Constants.Int(43648) != 0 : Constants.Int(43652) != 0;
            }
        }

        public string DisplayedName
        {
            get
            {
                // Falls back to first and last name only when the nickname is exactly the empty
                // string, joined by the same separator that SearchableNames uses.
                return Nickname == "" ? string.Concat(FirstName, Constants.Text(17064), LastName) : Nickname;
            }
        }

        public string FirstName
        {
            get
            {
                return GetString(pointingAddress + cGamerTraining.FirstNameAddress, expectedSize: Constants.Int(43656));
            }
            set
            {
                // The current text length sets both the guard and the write size: nothing is
                // written unless the existing name is longer than the threshold constant. PadRight
                // only lengthens, so a shorter value is space-filled to that length, and the byte
                // count passed equals the old length.
                int stayRightSize = FirstName.Length;
                if (stayRightSize > Constants.Int(43660))
                {
                    value = value.PadRight(FirstName.Length);
                    SetString(pointingAddress + cGamerTraining.FirstNameAddress, stayRightSize: Constants.Int(43664), value: value, numOfBytes: stayRightSize);
                }
            }
        }

        public string LastName
        {
            get
            {
                return GetString(pointingAddress + cGamerTraining.LastNameAddress, expectedSize: Constants.Int(43668));
            }
            set
            {
                // Same guard and padding rule as FirstName, applied to the last-name slot.
                int stayRightSize = LastName.Length;
                if (stayRightSize > Constants.Int(43672))
                {
                    value = value.PadRight(LastName.Length);
                    SetString(pointingAddress + cGamerTraining.LastNameAddress, stayRightSize: Constants.Int(43676), value: value, numOfBytes: stayRightSize);
                }
            }
        }

        public string Nickname
        {
            get
            {
                return GetString(pointingAddress + cGamerTraining.NickNameAddress, expectedSize: Constants.Int(43680));
            }
            set
            {
                // Same guard and padding rule as FirstName, applied to the nickname slot.
                int stayRightSize = Nickname.Length;
                if (stayRightSize > Constants.Int(43684))
                {
                    value = value.PadRight(Nickname.Length);
                    SetString(pointingAddress + cGamerTraining.NickNameAddress, stayRightSize: Constants.Int(43688), value: value, numOfBytes: stayRightSize);
                }
            }
        }

        public DateTime Born
        {
            get
            {
                return Get<DateTime>(pointingAddress + cGamerTraining.Born);
            }
            set
            {
                Set(value, pointingAddress + cGamerTraining.Born);
            }
        }

        public int Age
        {
            get
            {
                // TimeSpan.Days is an int, so dividing by the constant truncates toward zero and
                // the age comes out in whole units, never rounded up.
                return Convert.ToInt32(gameInfo.GetAge(Born).Days / Constants.Int(43692));
            }
        }

        private int NationalityAddress
        {
            get
            {
                return Get<int>(pointingAddress + cGamerTraining.NationalityAddress);
            }
            set
            {
                Set(value, pointingAddress + cGamerTraining.NationalityAddress, Constants.Int(43696) != 0);
            }
        }

        public Nation Nation
        {
            get { return GetNation(NationalityAddress); }
            // Stores the nation's own base address as the pointer, so a null nation throws before
            // anything is written.
            set { NationalityAddress = value.pointingAddress; }
        }


        private int BasedAddress
        {
            get
            {
                // The BasedFlag slot is handled as a nation pointer and resolved by Based through
                // GetNation, in the same way Nation uses NationalityAddress.
                return Get<int>(pointingAddress + cGamerTraining.BasedFlag);
            }
            set
            {
                Set(value, pointingAddress + cGamerTraining.BasedFlag, Constants.Int(43700) != 0);
            }
        }

        public Nation Based
        {
            get { return GetNation(BasedAddress); }
            set { BasedAddress = value.pointingAddress; }
        }

        public override string ToString()
        {
            // Lists and text views that call ToString show the nickname, or first and last name
            // when the nickname is empty.
            return DisplayedName;
        }

        public sbyte Patience
        {
            get
            {
                return Get<sbyte>(pointingAddress + cGamerTraining.Patience);
            }
            set
            {
                Set(value, pointingAddress + cGamerTraining.Patience);
            }
        }

        public sbyte AgentFeeDemands
        {
            get
            {
                return Get<sbyte>(pointingAddress + cGamerTraining.AgentFeeDemands);
            }
            set
            {
                Set(value, pointingAddress + cGamerTraining.AgentFeeDemands);
            }
        }

        public sbyte WillingnessToToutPlayers
        {
            get
            {
                return Get<sbyte>(pointingAddress + cGamerTraining.WillingnessToToutPlayers);
            }
            set
            {
                Set(value, pointingAddress + cGamerTraining.WillingnessToToutPlayers);
            }
        }

        public byte NumberOfClients
        {
            get
            {
                // Reads the count byte at a constant offset inside the client structure without
                // following the structure's array pointer.
                return Get<byte>(pointingAddress + cGamerTraining.AgentClientsStruct + Constants.Int(43704));
            }
        }

        public List<Player> Clients
        {
            get
            {
                List<Player> players = new List<Player>();
                // The client structure begins with a pointer to an array of entry pointers, and
                // the count byte sits at a constant offset from the structure's start.
                var Base = Get<int>(pointingAddress + cGamerTraining.AgentClientsStruct);
                var numberOfClients = Get<byte>(pointingAddress + cGamerTraining.AgentClientsStruct + Constants.Int(43708));
                for (int i = Constants.Int(43712); i < numberOfClients; i += Constants.Int(43720))
                {
                    // Each slot holds a pointer into a person object. The first word at that
                    // address is compared with the vtables, and the class's pointingAddress offset
                    // is subtracted to reach the object's base.
                    int address = Get<int>(Base + Constants.Int(43716) * i);
                    var address_rightSize = Get<int>(address);
                    if (address_rightSize == GetGameVersion().Memory.VTables.Player)
                    {
                        Player player = GetPlayer(address - cPlayer.pointingAddress);
                        // Only people whose Personal data is loaded are returned; entries whose
                        // vtable matches neither type are skipped without notice.
                        if (player.IsLoaded(PlayerObjectType.Personal))
                            players.Add(player);
                    }
                    else if (address_rightSize == GetGameVersion().Memory.VTables.Staff)
                    {
                        PlayerStaff player_staff = GetPlayerStaff(address - cStaff.pointingAddress);
                        if (player_staff.IsLoaded(PlayerObjectType.Personal))
                            players.Add(player_staff);
                    }
                }

                return players;
            }
        }

        private int RelationsAddress
        {
            get
            {
                var address = Get<int>(pointingAddress + cGamerTraining.relations);
                // Two dereferences: the record's slot points to the relations block, whose first
                // word is the address of the entry array.
                return Get<int>(address);
            }
        }

        public byte RelationsTotal
        {
            get
            {
                var address = Get<int>(pointingAddress + cGamerTraining.relations);
                return Get<byte>(address + Constants.Int(43724));
            }
            set
            {
                var address = Get<int>(pointingAddress + cGamerTraining.relations);
                // Writes the count byte at a constant offset in the relations block and leaves the
                // entry array untouched.
                Set(value, address + Constants.Int(43728));
            }
        }

        public byte MaxRelations
        {
            get
            {
                var address = Get<int>(pointingAddress + cGamerTraining.relations);
                return Get<byte>(address + Constants.Int(43732));
            }
        }

        public Relation AddRelation()
        {
            // Hands back the shared empty relation without writing to game memory or changing
            // RelationsTotal.
            return Relation.empty;
        }

        public List<Relation> Relations
        {
            get
            {
                int relations_len = RelationsTotal;
                // Counts at or above the constant cap yield the shared empty list instead of
                // walking memory.
                if (relations_len < Constants.Int(43736))
                {
                    int address = RelationsAddress;
                    List<Relation> relations = new List<Relation>();
                    for (int i = Constants.Int(43740); i < relations_len; i += Constants.Int(43748))
                        relations.Add(Relation.Init(address + Constants.Int(43744) * i));
                    return relations;
                }
                else
                    return Relation.emptyList;
            }
        }
    }
}
