/*
 * Wraps one relation record in the game process's memory at a fixed address, reading and writing
 * its target address, type byte, object-type byte and value byte through ProcessManager at
 * RelationOffsets. The static CreateRelation overloads choose the subclass for a record, either
 * from the type byte read from memory or from a requested sub-type. Setup and Clone retype an
 * existing record: they build a new wrapper over the same address, write the mapped type byte, and
 * then let the subclass write its defaults. Subclasses may override the virtual accessors to keep
 * values in fields or to drop writes.
 */
using System;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Offsets;

namespace FMRTE_Framework.GameObjects
{
    internal abstract class Relation : BaseObject
    {
        /// <summary>
        /// Each subclass returns its own fixed sub-type, and the subclasses shown here discard
        /// anything assigned to it.
        /// </summary>
        internal abstract RelationSubType SubType { get; set; }

        internal Relation(uint address) : base(address) { }

        /// <summary>
        /// Address of the person whose relation this is, and what kind of person that is; set by
        /// the person that lists it.
        /// </summary>
        internal uint Owner { get; set; }
        internal EnumRelationOwnerType OwnerType { get; set; }

        /// <summary>
        /// Alias of ObjectAddress, so a subclass override of ObjectAddress also decides where
        /// PlayerID is read and written.
        /// </summary>
        internal uint PlayerID
        {
            get { return ObjectAddress; }
            set { ObjectAddress = value; }
        }

        /// <summary>
        /// Alias of Value, and like PlayerID it follows any subclass override.
        /// </summary>
        internal byte ExtraValue
        {
            get { return Value; }
            set { Value = value; }
        }

        /// <summary>
        /// The staff member a club's staff relation names; null when none is loaded.
        /// </summary>
        internal Staff StaffObject
        {
            // Linear search of the loaded non-playing staff; the address is cast to int to compare
            // with AddressUsedInGame, and Find returns null when nothing matches.
            get { return DataManagment.ObjectManager.NonPlayingStaff.Find(s => s.AddressUsedInGame == (int)ObjectAddress); }
        }

        /// <summary>
        /// Read-only alias of Value.
        /// </summary>
        internal byte StaffRelationship
        {
            get { return Value; }
        }

        /// <summary>
        /// Same as Setup: the returned object wraps this relation's own address, so writes through
        /// it change the record this object reads as well.
        /// </summary>
        internal Relation Clone(RelationSubType subType)
        {
            return Setup(subType);
        }

        /// <summary>
        /// Virtual so that subclasses can keep the target in a field instead of process memory, or
        /// ignore writes altogether.
        /// </summary>
        internal virtual uint ObjectAddress
        {
            get { return ProcessManager.ReadUInt32(Converter.ToUInt32(Address + RelationOffsets.ObjectAddress)); }
            set { ProcessManager.WriteUInt32(value, Converter.ToUInt32(Address + RelationOffsets.ObjectAddress)); }
        }

        /// <summary>
        /// Not virtual, and the setter is private, so within this class only Setup rewrites the
        /// type byte, and it does so through the new wrapper.
        /// </summary>
        internal RelationType Type
        {
            get { return (RelationType)ProcessManager.ReadByte(Converter.ToUInt32(Address + RelationOffsets.Type)); }
            private set { ProcessManager.WriteByte((byte)value, Converter.ToUInt32(Address + RelationOffsets.Type)); }
        }

        internal virtual RelationObjectType ObjectType
        {
            get { return (RelationObjectType)ProcessManager.ReadByte(Converter.ToUInt32(Address + RelationOffsets.ObjectType)); }
            set { ProcessManager.WriteByte((byte)value, Converter.ToUInt32(Address + RelationOffsets.ObjectType)); }
        }

        /// <summary>
        /// Virtual for the same reason as ObjectAddress; ExtraValue and StaffRelationship both read
        /// through it.
        /// </summary>
        internal virtual byte Value
        {
            get { return ProcessManager.ReadByte(Converter.ToUInt32(Address + RelationOffsets.Value)); }
            set { ProcessManager.WriteByte(value, Converter.ToUInt32(Address + RelationOffsets.Value)); }
        }

        /// <summary>
        /// Subclasses either override this directly to write their defaults, which skips
        /// Initialise, or override only Initialise and keep this call path.
        /// </summary>
        internal virtual void InitalizeProperties()
        {
            // Used by child classes.
            Initialise();
        }

        /// <summary>
        /// The defaults most relation classes write, reached through InitalizeProperties.
        /// </summary>
        internal virtual void Initialise()
        {
        }

        /// <summary>
        /// Order matters here. The subclass is chosen from the sub-type, then the type byte is
        /// written, then the subclass defaults are applied. For example, FormedAtClub_15_21 builds
        /// a FormedAtClubRelation with that sub-type, writes FormedAtClub, and then calls its
        /// InitalizeProperties. For LeagueRegistration the wrapper is built, but the mapping throws
        /// before anything is written.
        /// </summary>
        internal Relation Setup(RelationSubType subType)
        {
            Relation newRelation = CreateRelation(subType, Address);

            RelationType relationType = GetRelationTypeFromRelationSubType(subType);

            newRelation.Type = relationType;

            newRelation.InitalizeProperties();

            return newRelation;
        }

        /// <summary>
        /// Several sub-types share one stored type, so the sub-type cannot be recovered from the
        /// type byte alone. For example, all four registration sub-types map to
        /// CompetitionRegistration, and both FormedAtClub age bands map to FormedAtClub.
        /// </summary>
        internal RelationType GetRelationTypeFromRelationSubType(RelationSubType subType)
        {
            switch (subType)
            {

                case RelationSubType.LikesPerson:
                    return RelationType.LikesPerson;

                case RelationSubType.DeslikesPerson:
                    return RelationType.DeslikesPerson;

                case RelationSubType.LikesClub:
                    return RelationType.LikesClub;

                case RelationSubType.DeslikesClub:
                    return RelationType.DeslikesClub;

                case RelationSubType.RivalClub:
                    return RelationType.RivalClub;

                case RelationSubType.FormedAtCountry_0_21:
                case RelationSubType.FormedAtCountry_15_21:
                    return RelationType.FormedAtCountry;

                case RelationSubType.OtherNationality:
                    return RelationType.OtherNationality;

                case RelationSubType.FormedAtClub_0_21:
                case RelationSubType.FormedAtClub_15_21:
                    return RelationType.FormedAtClub;

                case RelationSubType.UEFARegistration:
                case RelationSubType.SquadRegistration:
                case RelationSubType.LibertadoresRegistration:
                case RelationSubType.ClubWorldChampionshipRegistration:
                    return RelationType.CompetitionRegistration;

                case RelationSubType.LeagueRegistration:
                    // A plain Exception, so Setup stops before the type byte or the defaults are
                    // written.
                    throw new Exception($"This RelationSubType should not be used.");

                case RelationSubType.GamesPlayed:
                    return RelationType.GamesPlayed;

                case RelationSubType.PlayedUEFAGame:
                    return RelationType.PlayedUEFAGame;

                case RelationSubType.InternationalWithdrawal:
                    return RelationType.InternationalWithdrawal;

                case RelationSubType.RetiredFromInternationalFootball:
                    return RelationType.RetiredFromInternationalFootball;

                // Sub-types not listed above, including Unknown, map to RelationType.Unknown.
                default:
                    return RelationType.Unknown;

            }
        }

        /// <summary>
        /// Where the relation classes keep their own fields within a relation (README, "Tables
        /// without values").
        /// </summary>
        internal static class Offsets
        {
            internal static class LikeDislikeRelation
            {
                /// <summary>
                /// Mutable statics with no initialiser here, so each reads 0 until something
                /// assigns it.
                /// </summary>
                public static uint Permanent, Reason;
            }

            internal static class PlayerRelationStructure
            {
                public static uint PlayerRegistrationType, PlayerRegistrationApps;
            }

            internal static class TeamChoicesRelation
            {
                public static uint SquadIndex;
            }

            internal static class OtherNationality
            {
                public static uint Permanent;
            }
        }

        /// <summary>
        /// Builds a wrapper for an existing record by reading its type byte from memory and
        /// dispatching on RelationType.
        /// </summary>
        internal static Relation CreateRelation(uint relationAddress)
        {
            RelationType relationType = (RelationType)ProcessManager.ReadByte(Converter.ToUInt32(relationAddress + RelationOffsets.Type));

            return CreateRelation(relationType, relationAddress);
        }

        /// <summary>
        /// Create new Relation child class with a reference to any address.
        /// </summary>
        internal static Relation CreateRelation(RelationSubType relationSubType, uint relationAddress)
        {
            // Used when the sub-type is known. Unlike the type-based overload, it passes the
            // sub-type to the classes that share a stored type, and it is the only path here that
            // yields a LeagueRegistrationRelation.
            switch (relationSubType)
            {

                case RelationSubType.LikesPerson:
                    return new LikePersonRelation(relationAddress);

                case RelationSubType.DeslikesPerson:
                    return new DislikePersonRelation(relationAddress);

                case RelationSubType.LikesClub:
                    return new LikesClubRelation(relationAddress);

                case RelationSubType.DeslikesClub:
                    return new DislikesClubRelation(relationAddress);
                case RelationSubType.RivalClub:
                    return new RivalClubRelation(relationAddress);

                case RelationSubType.FormedAtCountry_0_21:
                case RelationSubType.FormedAtCountry_15_21:
                    return new FormedAtCountryRelation(relationAddress, relationSubType);

                case RelationSubType.OtherNationality:
                    return new OtherNationalityRelation(relationAddress);

                case RelationSubType.FormedAtClub_0_21:
                case RelationSubType.FormedAtClub_15_21:
                    return new FormedAtClubRelation(relationAddress, relationSubType);

                case RelationSubType.UEFARegistration:
                case RelationSubType.SquadRegistration:
                case RelationSubType.LibertadoresRegistration:
                case RelationSubType.ClubWorldChampionshipRegistration:
                    return new CompetitionRegistrationRelation(relationAddress, relationSubType);

                case RelationSubType.LeagueRegistration:
                    return new LeagueRegistrationRelation(relationAddress);

                case RelationSubType.GamesPlayed:
                    return new GamesPlayedRelation(relationAddress);

                case RelationSubType.PlayedUEFAGame:
                    return new PlayedUEFAGameRelation(relationAddress);

                case RelationSubType.InternationalWithdrawal:
                    return new InternationalWithdrawalRelation(relationAddress);

                case RelationSubType.RetiredFromInternationalFootball:
                    return new RetiredFromInternationalFootballRelation(relationAddress);

                // Any other sub-type, including Unknown, gets the fallback wrapper, whose target,
                // value and object-type setters do nothing.
                default:
                    return new UnknownTypeRelation(relationAddress);

            }
        }

        /// <summary>
        /// The type byte carries no age band or competition, so FormedAtCountry, FormedAtClub and
        /// CompetitionRegistration wrappers are built without a sub-type. A byte with no case here,
        /// including any value outside the enum, yields an UnknownTypeRelation.
        /// </summary>
        private static Relation CreateRelation(RelationType relationType, uint relationAddress)
        {
            switch (relationType)
            {

                case RelationType.LikesPerson:
                    return new LikePersonRelation(relationAddress);

                case RelationType.DeslikesPerson:
                    return new DislikePersonRelation(relationAddress);

                case RelationType.LikesClub:
                    return new LikesClubRelation(relationAddress);

                case RelationType.DeslikesClub:
                    return new DislikesClubRelation(relationAddress);

                case RelationType.RivalClub:
                    return new RivalClubRelation(relationAddress);

                case RelationType.FormedAtCountry:
                    return new FormedAtCountryRelation(relationAddress);

                case RelationType.OtherNationality:
                    return new OtherNationalityRelation(relationAddress);

                case RelationType.FormedAtClub:
                    return new FormedAtClubRelation(relationAddress);

                case RelationType.CompetitionRegistration:
                    return new CompetitionRegistrationRelation(relationAddress);

                case RelationType.GamesPlayed:
                    return new GamesPlayedRelation(relationAddress);

                case RelationType.PlayedUEFAGame:
                    return new PlayedUEFAGameRelation(relationAddress);

                case RelationType.InternationalWithdrawal:
                    return new InternationalWithdrawalRelation(relationAddress);

                case RelationType.RetiredFromInternationalFootball:
                    return new RetiredFromInternationalFootballRelation(relationAddress);

                default:
                    return new UnknownTypeRelation(relationAddress);

            }
        }

        /// <summary>
        /// Returns true only when both object types are defined enum values, the owners match and
        /// the targets match. For example, two relations with the same Owner that point at the same
        /// club address compare true, while the same target under different owners compares false.
        /// Because ObjectAddress is virtual, a subclass that keeps it in a field has the field
        /// compared.
        /// </summary>
        internal static bool AreRelationsForSamePartysPair(Relation relation1, Relation relation2)
        {

            // If either relation's object type is not a known one, the result is false before
            // owners are compared.
            bool isNotValidParty = !Enum.IsDefined(typeof(RelationObjectType), relation1.ObjectType) || !Enum.IsDefined(typeof(RelationObjectType), relation2.ObjectType);

            if (isNotValidParty) return false;

            // Owner is checked first, and the targets are compared only when the owners are equal.
            bool samePartysPair = (relation1.Owner == relation2.Owner) ? (relation1.ObjectAddress == relation2.ObjectAddress) : false;

            return samePartysPair;

        }

    }
}
