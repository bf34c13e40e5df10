/*
 * Defines two serializable data contracts for a club: a summary shape and a full shape that adds
 * facilities, attendance and nested collections. Both use DataContractSerializer's opt-in model,
 * so a property is serialized only when it carries DataMember.
 */
using System.Runtime.Serialization;

namespace FMRTEService
{
    /// <summary>
    /// Summary shape with no nested objects; it shares Id, Name, Nation, Reputation and InFavorites
    /// with ServiceClub.
    /// </summary>
    [DataContract]
    public class ServiceSimpleClub
    {

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Nation { get; set; }

        [DataMember]
        public int Reputation { get; set; }

        [DataMember]
        public bool InFavorites { get; set; }  

        /// <summary>
        /// ShortName appears only in this summary shape, not in ServiceClub.
        /// </summary>
        [DataMember]
        public string ShortName { get; set; }
        
    }
   
    /// <summary>
    /// Full club record; a new property added without DataMember is silently left out of serialized
    /// output.
    /// </summary>
    [DataContract]
    public class ServiceClub
    {
     
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }


        [DataMember]
        public string Nation { get; set; }

        [DataMember]
        public int Reputation { get; set; }

        [DataMember]
        public int YearFounded { get; set; }

        [DataMember]
        public int StatusId { get; set; }

        [DataMember]
        public int ChairmanStatus { get; set; }

        [DataMember]
        public int CorporateFacilities { get; set; }

        [DataMember]
        public int TrainingFacilities { get; set; }

        [DataMember]
        public int YouthFacilities { get; set; }

        [DataMember]
        public int YouthAcademy { get; set; }

        [DataMember]
        public int YouthRecruitment { get; set; }

        [DataMember]
        public int Morale { get; set; }

        [DataMember]
        public int AverageAttendance { get; set; }

        [DataMember]
        public int MinimumAttendance { get; set; }

        [DataMember]
        public int MaximumAttendance { get; set; }

        [DataMember]
        public bool InFavorites { get; set; }

        //Non primitives
        [DataMember]
        public ServiceFinances Finances { get; set; }

        /// <summary>
        /// These array members hold other contract types, which the same serializer must be able to
        /// handle for a club to serialize; unset arrays remain null.
        /// </summary>
        [DataMember]
        public ServiceSponsor[] Sponsors { get; set; }

        [DataMember]
        public ServiceLoan[] Loans { get; set; }

        [DataMember]
        public ServiceTeam[] Teams { get; set; }

        [DataMember]
        public ServiceStaff[] Staff { get; set; }

        [DataMember]
        public ServicePlayer[] PossibleSignings { get; set; }

        [DataMember]
        public ServiceTacticFamiliarity[] MatchPreparation { get; set; }
    }
}
