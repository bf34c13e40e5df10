/*
 * Wraps relation records, each located by an address, in small sealed subclasses of Relation that
 * each fix which kind of object the relation points at and how its sub-type is shown. Live fields
 * such as registration type, squad index, permanence and reason are not stored in the objects.
 * Each get and set of them reads or writes the relation data at ObjectAddress plus a field offset
 * through DatabaseProcesses. Many classes override ObjectType, SubType, Value or ObjectAddress
 * with an empty setter, so assignments through the override are dropped and reads fall back to the
 * base class. Constructors taking a RelationSubType write it at once through the SubType setter.
 */
using System;

namespace FMRTE_Framework.GameObjects
{
    // These classes represent all the relations that exist in the game.

    internal sealed class CompetitionRegistrationRelation : Relation //Player related
    {
        internal CompetitionRegistrationRelation(uint ObjectAddress)
            : base(ObjectAddress)
        { }
        internal CompetitionRegistrationRelation(uint ObjectAddress, RelationSubType Value)
            : base(ObjectAddress)
        {
            // Goes through the SubType setter, so constructing with a sub-type writes the
            // registration byte into the relation data straight away; passing
            // Currently_Registered_Loaned_Out writes nothing.
            SubType = Value;
        }

        /// <summary>
        /// Auto-property overriding the base Value, so this byte is kept in the object itself and
        /// not in the relation data.
        /// </summary>
        internal override byte Value { get; set; }

        internal override void Initialise()
        {
            ObjectType = RelationObjectType.Competition;
        }
        /// <summary>
        /// Reads come from the base class; the empty setter drops any assignment made through this
        /// override.
        /// </summary>
        internal override RelationObjectType ObjectType
        {
            get
            {
                return base.ObjectType;
            }
            set { }
        }

        internal override RelationSubType SubType
        {
            get
            {
                // Reads one byte at the registration-type offset and maps it. FirstTeam, Reserve,
                // Under18 and Loan each have their own sub-type, and any other byte, including one
                // with no enum member, is reported as Waiting_List.
                PlayerRegistrationType prt = (PlayerRegistrationType)DatabaseProcesses.ReadRelationDataByte(ObjectAddress + Offsets.PlayerRelationStructure.PlayerRegistrationType);

                if (prt == PlayerRegistrationType.FirstTeam)
                    return RelationSubType.Currently_Registered_First_Team;
                else if (prt == PlayerRegistrationType.Reserve)
                    return RelationSubType.Currently_Registered_Reserve_Team;
                else if (prt == PlayerRegistrationType.Under18)
                    return RelationSubType.Currently_Registered_Under_18;
                else if (prt == PlayerRegistrationType.Loan)
                    return RelationSubType.Currently_Registered_Loaned_Out;
                else
                    return RelationSubType.Waiting_List;
            }
            set
            {
                // Setting first team writes the FirstTeam byte to both the registration-type field
                // and the registration-apps field, while the other branches touch only the type
                // field. Currently_Registered_Loaned_Out or any unlisted sub-type leaves the data
                // unchanged, so a later read returns the old value.
                if (value == RelationSubType.Currently_Registered_First_Team)
                {
                    DatabaseProcesses.WriteRelationData((byte)PlayerRegistrationType.FirstTeam, ObjectAddress + Offsets.PlayerRelationStructure.PlayerRegistrationType);
                    DatabaseProcesses.WriteRelationData((byte)PlayerRegistrationType.FirstTeam, ObjectAddress + Offsets.PlayerRelationStructure.PlayerRegistrationApps);
                }
                else if (value == RelationSubType.Currently_Registered_Reserve_Team)
                    DatabaseProcesses.WriteRelationData((byte)PlayerRegistrationType.Reserve, ObjectAddress + Offsets.PlayerRelationStructure.PlayerRegistrationType);
                else if (value == RelationSubType.Currently_Registered_Under_18)
                    DatabaseProcesses.WriteRelationData((byte)PlayerRegistrationType.Under18, ObjectAddress + Offsets.PlayerRelationStructure.PlayerRegistrationType);
                else if (value == RelationSubType.Waiting_List)
                    DatabaseProcesses.WriteRelationData((byte)PlayerRegistrationType.WaitingList, ObjectAddress + Offsets.PlayerRelationStructure.PlayerRegistrationType);
            }
        }
    }
    /// <summary>
    /// Dislike of a person, with its permanence flag kept in the relation data.
    /// </summary>
    internal sealed class DislikePersonRelation : Relation, IRelationPermanent //Player related
    {
        internal DislikePersonRelation(uint ObjectAddress)
            : base(ObjectAddress)
        { }

        internal override void Initialise()
        {
            ObjectType = RelationObjectType.Person;
        }

        public RelationPermanent Permanent
        {
            get
            {
                // Casts the raw byte to RelationPermanent without a range check, so a byte with no
                // matching member comes back as that bare number.
                return (RelationPermanent)DatabaseProcesses.ReadRelationDataByte(ObjectAddress + Offsets.LikeDislikeRelation.Permanent);
            }
            set
            {
                DatabaseProcesses.WriteRelationData((byte)value, ObjectAddress + Offsets.LikeDislikeRelation.Permanent);
            }
        }

        /// <summary>
        /// Always reports Nothing; the empty setter drops any sub-type assigned.
        /// </summary>
        internal override RelationSubType SubType
        {
            get
            {
                return RelationSubType.Nothing;
            }
            set { }
        }

        internal override RelationObjectType ObjectType
        {
            get
            {
                return base.ObjectType;
            }
            set { }
        }
    }
    /// <summary>
    /// Dislike of a club; it has no sub-type and no extra fields, so it only overrides the shared
    /// members.
    /// </summary>
    internal sealed class DislikesClubRelation : Relation //Player related
    {
        internal DislikesClubRelation(uint ObjectAddress)
            : base(ObjectAddress)
        { }

        internal override void Initialise()
        {
            ObjectType = RelationObjectType.Club;
        }

        internal override RelationSubType SubType
        {
            get
            {
                return RelationSubType.Nothing;
            }
            set { }
        }

        internal override RelationObjectType ObjectType
        {
            get
            {
                return base.ObjectType;
            }
            set { }
        }
    }
    internal sealed class FormedAtClubRelation : Relation
    {
        internal FormedAtClubRelation(uint ObjectAddress)
            : base(ObjectAddress)
        { }
        internal FormedAtClubRelation(uint ObjectAddress, RelationSubType Value)
            : base(ObjectAddress)
        {
            // Writes through the SubType setter; Under_18_Team has no write branch, so the stored
            // squad index stays as it was.
            SubType = Value;
        }

        internal override void Initialise()
        {
            ObjectType = RelationObjectType.Club;
        }

        internal override RelationSubType SubType
        {
            get
            {
                // Squad index 1 reads as First_Team and 2 as Reserve_Team; every other byte, 0
                // included, reads as Under_18_Team.
                byte i = DatabaseProcesses.ReadRelationDataByte(ObjectAddress + Offsets.TeamChoicesRelation.SquadIndex);
                if (i == 1)
                    return RelationSubType.First_Team;
                else if (i == 2)
                    return RelationSubType.Reserve_Team;
                else
                    return RelationSubType.Under_18_Team;
            }
            set
            {
                byte b = (byte)value;
                // Only first and reserve team have a write branch, so setting Under_18_Team or any
                // other sub-type leaves the squad index untouched. For example, an index of 2 set
                // to Under_18_Team still reads back as Reserve_Team.
                if (value == RelationSubType.First_Team)
                    DatabaseProcesses.WriteRelationData(1, ObjectAddress + Offsets.TeamChoicesRelation.SquadIndex);
                else if (value == RelationSubType.Reserve_Team)
                    DatabaseProcesses.WriteRelationData(2, ObjectAddress + Offsets.TeamChoicesRelation.SquadIndex);
            }
        }

        /// <summary>
        /// Held in this object, not in the relation data.
        /// </summary>
        internal override byte Value { get; set; }

        internal override RelationObjectType ObjectType
        {
            get
            {
                return base.ObjectType;
            }
            set { }
        }
    }
    internal sealed class FormedAtCountryRelation : Relation
    {
        internal FormedAtCountryRelation(uint ObjectAddress)
            : base(ObjectAddress)
        { }
        internal FormedAtCountryRelation(uint ObjectAddress, RelationSubType Value)
            : base(ObjectAddress)
        {
            SubType = Value;
        }

        internal override void Initialise()
        {
            ObjectType = RelationObjectType.Country;
        }

        internal override RelationSubType SubType
        {
            get
            {
                // Uses the same squad-index offset as the club version but with its own codes: 9
                // reads as National_Team, 10 as National_U21_Team, and any other byte as
                // National_U_20_Team.
                byte i = DatabaseProcesses.ReadRelationDataByte(ObjectAddress + Offsets.TeamChoicesRelation.SquadIndex);
                if (i == 9)
                    return RelationSubType.National_Team;
                else if (i == 10)
                    return RelationSubType.National_U21_Team;
                else
                    return RelationSubType.National_U_20_Team;
            }
            set
            {
                // National_U_20_Team has no write branch, so choosing it keeps the old index; a
                // stored 9 then still reads back as National_Team.
                if (value == RelationSubType.National_Team)
                    DatabaseProcesses.WriteRelationData(9, ObjectAddress + Offsets.TeamChoicesRelation.SquadIndex);
                else if (value == RelationSubType.National_U21_Team)
                    DatabaseProcesses.WriteRelationData(10, ObjectAddress + Offsets.TeamChoicesRelation.SquadIndex);
            }
        }

        internal override byte Value { get; set; }

        internal override RelationObjectType ObjectType
        {
            get
            {
                return base.ObjectType;
            }
            set { }
        }
    }
    /// <summary>
    /// Links to a competition and carries no sub-type.
    /// </summary>
    internal sealed class GamesPlayedRelation : Relation
    {
        internal GamesPlayedRelation(uint ObjectAddress)
            : base(ObjectAddress)
        { }

        internal override void Initialise()
        {
            ObjectType = RelationObjectType.Competition;
        }

        internal override RelationSubType SubType
        {
            get
            {
                return RelationSubType.Nothing;
            }
            set { }
        }

        internal override RelationObjectType ObjectType
        {
            get
            {
                return base.ObjectType;
            }
            set { }
        }
    }
    /// <summary>
    /// Withdrawal from international duty; ObjectType, Value and ObjectAddress are all overridden
    /// here.
    /// </summary>
    internal sealed class InternationalWithdrawalRelation : Relation //Player related
    {
        internal InternationalWithdrawalRelation(uint ObjectAddress)
            : base(ObjectAddress)
        { }

        internal override void Initialise()
        {
            ObjectType = RelationObjectType.Person;
            ObjectAddress = 0;
            Value = 0;
        }

        internal override RelationSubType SubType
        {
            get
            {
                return RelationSubType.Nothing;
            }
            set { }
        }

        internal override byte Value { get; set; }

        internal override RelationObjectType ObjectType
        {
            get
            {
                return base.ObjectType;
            }
            set { }
        }

        /// <summary>
        /// Reads return the base address; the empty setter drops any new address assigned through
        /// this override.
        /// </summary>
        internal override uint ObjectAddress
        {
            get
            {
                return base.ObjectAddress;
            }
            set { }
        }
    }
    /// <summary>
    /// Registration in a league. It overrides only Initialise, which does nothing, and SubType, so
    /// ObjectType and Value keep the base class behaviour.
    /// </summary>
    internal sealed class LeagueRegistrationRelation : Relation
    {
        internal LeagueRegistrationRelation(uint ObjectAddress)
            : base(ObjectAddress)
        { }

        internal override void Initialise()
        { }

        internal override RelationSubType SubType
        {
            get
            {
                // Always reports At, whatever is stored; assignments are ignored.
                return RelationSubType.At;
            }
            set { }
        }
    }
    /// <summary>
    /// Like of a person, exposing both permanence and a reason byte from the relation data.
    /// </summary>
    internal sealed class LikePersonRelation : Relation, IRelationPermanent, IRelationReason //Player related
    {
        internal LikePersonRelation(uint ObjectAddress)
            : base(ObjectAddress)
        { }

        internal override void Initialise()
        {
            ObjectType = RelationObjectType.Person;
            Value = 0;
        }

        public RelationPermanent Permanent
        {
            get
            {
                return (RelationPermanent)DatabaseProcesses.ReadRelationDataByte(ObjectAddress + Offsets.LikeDislikeRelation.Permanent);
            }
            set
            {
                DatabaseProcesses.WriteRelationData((byte)value, ObjectAddress + Offsets.LikeDislikeRelation.Permanent);
            }
        }

        public byte Reason
        {
            get
            {
                // Reason is the raw byte at the reason offset; GetReasonPickerType chooses which
                // enum it is read through.
                return DatabaseProcesses.ReadRelationDataByte(ObjectAddress + Offsets.LikeDislikeRelation.Reason);
            }
            set
            {
                DatabaseProcesses.WriteRelationData(value, ObjectAddress + Offsets.LikeDislikeRelation.Reason);
            }
        }

        public Type GetReasonPickerType(bool PositiveReason)
        {
            // A positive reason comes from RelationLikesPersonReasons and a negative one from
            // DislikePersonReasons, so the caller's flag selects the list.
            return PositiveReason ? typeof(RelationLikesPersonReasons) : typeof(DislikePersonReasons);
        }

        internal override RelationSubType SubType
        {
            get
            {
                return RelationSubType.Nothing;
            }
            set { }
        }

        internal override RelationObjectType ObjectType
        {
            get
            {
                return base.ObjectType;
            }
            set { }
        }
    }
    /// <summary>
    /// Like of a club; unlike the person version it has a reason but no permanence field.
    /// </summary>
    internal sealed class LikesClubRelation : Relation, IRelationReason //Player related
    {
        internal LikesClubRelation(uint ObjectAddress)
            : base(ObjectAddress)
        { }

        internal override void Initialise()
        {
            ObjectType = RelationObjectType.Club;
            Value = 0;
        }

        public byte Reason
        {
            get
            {
                return DatabaseProcesses.ReadRelationDataByte(ObjectAddress + Offsets.LikeDislikeRelation.Reason);
            }
            set
            {
                DatabaseProcesses.WriteRelationData(value, ObjectAddress + Offsets.LikeDislikeRelation.Reason);
            }
        }

        public Type GetReasonPickerType(bool PositiveReason)
        {
            // The flag is ignored: club reasons always come from RelationLikesClubReason.
            return typeof(RelationLikesClubReason);
        }

        internal override RelationSubType SubType
        {
            get
            {
                return RelationSubType.Nothing;
            }
            set { }
        }

        internal override RelationObjectType ObjectType
        {
            get
            {
                return base.ObjectType;
            }
            set { }
        }
    }
    /// <summary>
    /// Second nationality held by a player.
    /// </summary>
    internal sealed class OtherNationalityRelation : Relation //Player related
    {
        internal OtherNationalityRelation(uint ObjectAddress)
            : base(ObjectAddress)
        { }

        internal override void Initialise()
        {
            ObjectType = RelationObjectType.Country;
            // Writes the RelationPermanent.Permanent byte at the other-nationality offset, so
            // initialising changes the relation data and not just this object.
            DatabaseProcesses.WriteRelationData((byte)RelationPermanent.Permanent, ObjectAddress + Offsets.OtherNationality.Permanent);
        }

        internal override RelationSubType SubType
        {
            get
            {
                return RelationSubType.Nothing;
            }
            set { }
        }

        internal override RelationObjectType ObjectType
        {
            get
            {
                return base.ObjectType;
            }
            set { }
        }

        /// <summary>
        /// Reads return the base Value; the empty setter drops writes made through this override.
        /// </summary>
        internal override byte Value
        {
            get
            {
                return base.Value;
            }
            set { }
        }
    }
    /// <summary>
    /// Links to a competition and has no sub-type; SubType and ObjectType assignments through these
    /// overrides are dropped.
    /// </summary>
    internal sealed class PlayedUEFAGameRelation : Relation
    {
        internal PlayedUEFAGameRelation(uint ObjectAddress)
            : base(ObjectAddress)
        { }

        internal override void Initialise()
        {
            ObjectType = RelationObjectType.Competition;
        }

        internal override RelationSubType SubType
        {
            get
            {
                return RelationSubType.Nothing;
            }
            set { }
        }

        internal override RelationObjectType ObjectType
        {
            get
            {
                return base.ObjectType;
            }
            set { }
        }
    }
}
