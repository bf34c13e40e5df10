using System;
using System.Runtime.Serialization;
using FMRTE_Framework.GameObjects;

namespace FMRTEService
{
    // The data contracts of the service's operations, with the members the operations fill and read.
    // Members serialize by name, so renaming one changes what clients send and receive.

    /// <summary>
    /// A player as the player operations give and SavePlayer takes it.
    /// </summary>
    [DataContract]
    public class ServicePlayer
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public int Age { get; set; }
        [DataMember]
        public int CA { get; set; }
        [DataMember]
        public int PA { get; set; }
        [DataMember]
        public string PositionsDesc { get; set; }
        [DataMember]
        public string Salary { get; set; }
        [DataMember]
        public int ClubId { get; set; }
        [DataMember]
        public string Club { get; set; }
        [DataMember]
        public string Nationality { get; set; }
        [DataMember]
        public string DateOfBirth { get; set; }
        [DataMember]
        public int CurrentReputation { get; set; }
        [DataMember]
        public int HomeReputation { get; set; }
        [DataMember]
        public int WorldReputation { get; set; }
        [DataMember]
        public sbyte LeftFoot { get; set; }
        [DataMember]
        public sbyte RightFoot { get; set; }
        [DataMember]
        public int Height { get; set; }
        [DataMember]
        public int Weight { get; set; }
        [DataMember]
        public int Value { get; set; }
        [DataMember]
        public int Morale { get; set; }
        [DataMember]
        public int Condition { get; set; }
        [DataMember]
        public bool IsFrozen { get; set; }
        [DataMember]
        public bool? IsSelected { get; set; }
        [DataMember]
        public ServicePlayerTechnicalAttributes TechnicalAttributes { get; set; }
        [DataMember]
        public ServicePlayerMentalAttributes MentalAttributes { get; set; }
        [DataMember]
        public ServicePlayerPhysicalAttributes PhysicalAttributes { get; set; }
        [DataMember]
        public ServicePersonPersonality Personality { get; set; }
        [DataMember]
        public ServicePlayerInjury[] Injuries { get; set; }
        [DataMember]
        public ServicePlayerStats Statistics { get; set; }
        [DataMember]
        public ServicePlayerHiddenAttributes HiddenAttributes { get; set; }
        [DataMember]
        public ServicePlayerGoalKeeperAttributes GoalKeeperAttributes { get; set; }
        [DataMember]
        public ServicePositions Positions { get; set; }
        [DataMember]
        public ServiceContract Contract { get; set; }
    }

    [DataContract]
    public class ServicePlayerBasic
    {
        [DataMember]
        public int PlayerUID { get; set; }
        [DataMember]
        public string PlayerName { get; set; }
    }

    [DataContract]
    public class ServicePlayerDetails
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string LastName { get; set; }
        [DataMember]
        public string Nationality { get; set; }
        [DataMember]
        public DateTime Birthday { get; set; }
        [DataMember]
        public int ValueEstimation { get; set; }
    }

    [DataContract]
    public class ServicePlayerTechnicalAttributes
    {
        [DataMember]
        public sbyte Corners { get; set; }
        [DataMember]
        public sbyte Crossing { get; set; }
        [DataMember]
        public sbyte Dribbling { get; set; }
        [DataMember]
        public sbyte Finishing { get; set; }
        [DataMember]
        public sbyte FirstTouch { get; set; }
        [DataMember]
        public sbyte FreeKicks { get; set; }
        [DataMember]
        public sbyte Heading { get; set; }
        [DataMember]
        public sbyte LongShots { get; set; }
        [DataMember]
        public sbyte LongThrows { get; set; }
        [DataMember]
        public sbyte Marking { get; set; }
        [DataMember]
        public sbyte Passing { get; set; }
        [DataMember]
        public sbyte Penalties { get; set; }
        [DataMember]
        public sbyte Tackling { get; set; }
        [DataMember]
        public sbyte Technique { get; set; }
    }

    [DataContract]
    public class ServicePlayerMentalAttributes
    {
        [DataMember]
        public sbyte Aggression { get; set; }
        [DataMember]
        public sbyte Anticipation { get; set; }
        [DataMember]
        public sbyte Bravery { get; set; }
        [DataMember]
        public sbyte Composure { get; set; }
        [DataMember]
        public sbyte Concentration { get; set; }
        [DataMember]
        public sbyte Decisions { get; set; }
        [DataMember]
        public sbyte Determination { get; set; }
        [DataMember]
        public sbyte Flair { get; set; }
        [DataMember]
        public sbyte Leadership { get; set; }
        [DataMember]
        public sbyte OffTheBall { get; set; }
        [DataMember]
        public sbyte Positioning { get; set; }
        [DataMember]
        public sbyte Teamwork { get; set; }
        [DataMember]
        public sbyte Vision { get; set; }
        [DataMember]
        public sbyte WorkRate { get; set; }
    }

    [DataContract]
    public class ServicePlayerPhysicalAttributes
    {
        [DataMember]
        public sbyte Acceleration { get; set; }
        [DataMember]
        public sbyte Agility { get; set; }
        [DataMember]
        public sbyte Balance { get; set; }
        [DataMember]
        public sbyte JumpingReach { get; set; }
        [DataMember]
        public sbyte NaturalFitness { get; set; }
        [DataMember]
        public sbyte Pace { get; set; }
        [DataMember]
        public sbyte Stamina { get; set; }
        [DataMember]
        public sbyte Strength { get; set; }
        [DataMember]
        public sbyte LeftFoot { get; set; }
        [DataMember]
        public sbyte RightFoot { get; set; }
    }

    [DataContract]
    public class ServicePlayerHiddenAttributes
    {
        [DataMember]
        public sbyte Consistency { get; set; }
        [DataMember]
        public sbyte Dirtiness { get; set; }
        [DataMember]
        public sbyte ImportantMatches { get; set; }
        [DataMember]
        public sbyte InjuryProneness { get; set; }
        [DataMember]
        public sbyte Versatility { get; set; }
    }

    [DataContract]
    public class ServicePlayerGoalKeeperAttributes
    {
        [DataMember]
        public sbyte AerialReach { get; set; }
        [DataMember]
        public sbyte CommandOfArea { get; set; }
        [DataMember]
        public sbyte Communication { get; set; }
        [DataMember]
        public sbyte Eccentricity { get; set; }
        [DataMember]
        public sbyte Handling { get; set; }
        [DataMember]
        public sbyte Kicking { get; set; }
        [DataMember]
        public sbyte OneVsOnes { get; set; }
        [DataMember]
        public sbyte PunchingTendency { get; set; }
        [DataMember]
        public sbyte Reflexes { get; set; }
        [DataMember]
        public sbyte Rushingtendency { get; set; }
        [DataMember]
        public sbyte Throwing { get; set; }
    }

    [DataContract]
    public class ServicePersonPersonality
    {
        [DataMember]
        public sbyte Adaptability { get; set; }
        [DataMember]
        public sbyte Ambition { get; set; }
        [DataMember]
        public sbyte Loyalty { get; set; }
        [DataMember]
        public sbyte Pressure { get; set; }
        [DataMember]
        public sbyte Professional { get; set; }
        [DataMember]
        public sbyte Sportsmanship { get; set; }
        [DataMember]
        public sbyte Temperament { get; set; }
        [DataMember]
        public sbyte Controversy { get; set; }
    }

    [DataContract]
    public class ServicePersonReputation
    {
        [DataMember]
        public int CurrentReputation { get; set; }
        [DataMember]
        public int HomeReputation { get; set; }
        [DataMember]
        public int WorldReputation { get; set; }
    }

    [DataContract]
    public class ServicePositions
    {
        [DataMember]
        public sbyte GoalKeeper { get; set; }
        [DataMember]
        public sbyte Sweeper { get; set; }
        [DataMember]
        public sbyte DefenderLeft { get; set; }
        [DataMember]
        public sbyte DefenderCenter { get; set; }
        [DataMember]
        public sbyte DefenderRight { get; set; }
        [DataMember]
        public sbyte DefensiveMidfielder { get; set; }
        [DataMember]
        public sbyte WingBackLeft { get; set; }
        [DataMember]
        public sbyte WingBackRight { get; set; }
        [DataMember]
        public sbyte MidfielderLeft { get; set; }
        [DataMember]
        public sbyte MidfielderCenter { get; set; }
        [DataMember]
        public sbyte MidfielderRight { get; set; }
        [DataMember]
        public sbyte OffensiveMidfielderLeft { get; set; }
        [DataMember]
        public sbyte OffensiveMidfielderCenter { get; set; }
        [DataMember]
        public sbyte OffensiveMidfielderRight { get; set; }
        [DataMember]
        public sbyte ForwardCenter { get; set; }
    }

    [DataContract]
    public class ServicePlayerInjury
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public int MinimumDays { get; set; }
        [DataMember]
        public int ExtraDays { get; set; }
    }

    /// <summary>
    /// A player's attribute groups, as GetPlayerStats gives them.
    /// </summary>
    [DataContract]
    public class ServicePlayerStats
    {
        [DataMember]
        public ServicePlayerStat[] Stats { get; set; }
    }

    [DataContract]
    public class ServicePlayerStat
    {
        [DataMember]
        public string Category { get; set; }
        [DataMember]
        public ServicePlayerStatItem[] Items { get; set; }
        [DataMember]
        public int TotalScore { get; set; }
    }

    [DataContract]
    public class ServicePlayerStatItem
    {
        [DataMember]
        public string Attribute { get; set; }
        [DataMember]
        public int Value { get; set; }
    }

    [DataContract]
    public class ServiceContract
    {
        [DataMember]
        public int ClubId { get; set; }
        [DataMember]
        public string StartDate { get; set; }
        [DataMember]
        public string EndDate { get; set; }
        [DataMember]
        public int Wage { get; set; }
        [DataMember]
        public int PlayerContractType { get; set; }
    }

    /// <summary>
    /// A staff member as the staff operations give and SaveStaff takes it.
    /// </summary>
    [DataContract]
    public class ServiceStaff
    {
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Nationality { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Surname { get; set; }
        [DataMember]
        public bool IsManager { get; set; }
        [DataMember]
        public bool IsTrainer { get; set; }
        [DataMember]
        public string ContractType { get; set; }
        [DataMember]
        public int TeamID { get; set; }
        [DataMember]
        public string TeamName { get; set; }
        [DataMember]
        public string NationalityCode { get; set; }
        [DataMember]
        public string DateOfBirth { get; set; }
        [DataMember]
        public ServicePersonReputation PersonReputation { get; set; }
        [DataMember]
        public ServicePersonPersonality Personality { get; set; }
        [DataMember]
        public ServiceStaffRoleAttributes ManagerRoleAttributes { get; set; }
        [DataMember]
        public ServiceStaffCoachingAttributes Coaching { get; set; }
        [DataMember]
        public ServiceStaffChairmanAttributes ChairmanAttributes { get; set; }
        [DataMember]
        public ServiceContract Contract { get; set; }
    }

    [DataContract]
    public class ServiceStaffRoleAttributes
    {
        [DataMember]
        public sbyte Adapting { get; set; }
        [DataMember]
        public sbyte Determination { get; set; }
        [DataMember]
        public sbyte Judging_Player_Potential { get; set; }
        [DataMember]
        public sbyte Judging_Player_Ability { get; set; }
        [DataMember]
        public sbyte Knowledge_of_Game { get; set; }
        [DataMember]
        public sbyte Man_Management { get; set; }
    }

    [DataContract]
    public class ServiceStaffCoachingAttributes
    {
        [DataMember]
        public sbyte Attacking { get; set; }
        [DataMember]
        public sbyte Defending { get; set; }
        [DataMember]
        public sbyte Fitness { get; set; }
        [DataMember]
        public sbyte Goalkeeping { get; set; }
        [DataMember]
        public sbyte Mental { get; set; }
        [DataMember]
        public sbyte Tactical { get; set; }
        [DataMember]
        public sbyte Technical { get; set; }
        [DataMember]
        public sbyte Working_with_Youngsters { get; set; }
    }

    [DataContract]
    public class ServiceStaffChairmanAttributes
    {
        [DataMember]
        public sbyte Business { get; set; }
        [DataMember]
        public sbyte Interference { get; set; }
        [DataMember]
        public sbyte Patience { get; set; }
        [DataMember]
        public sbyte Resources { get; set; }
    }

    [DataContract]
    public class ServiceStaffTacticalAttributes
    {
        [DataMember]
        public byte Attacking { get; set; }
        [DataMember]
        public byte Depth { get; set; }
        [DataMember]
        public byte Directness { get; set; }
        [DataMember]
        public byte Flamboyancy { get; set; }
        [DataMember]
        public byte Flexibility { get; set; }
        [DataMember]
        public byte FreeRoles { get; set; }
        [DataMember]
        public byte Marking { get; set; }
        [DataMember]
        public byte Offside { get; set; }
        [DataMember]
        public byte Passing { get; set; }
        [DataMember]
        public byte SittingBack { get; set; }
        [DataMember]
        public byte Tempo { get; set; }
        [DataMember]
        public byte UseOfPlaymaker { get; set; }
        [DataMember]
        public byte Width { get; set; }
    }

    [DataContract]
    public class ServiceStaffNonTacticalAttributes
    {
        [DataMember]
        public sbyte BuyingPlayers { get; set; }
        [DataMember]
        public sbyte HardnessOfTraining { get; set; }
        [DataMember]
        public sbyte MindGames { get; set; }
        [DataMember]
        public sbyte SquadRotation { get; set; }
    }

    [DataContract]
    public class ServiceStaffMentalAttributes
    {
        [DataMember]
        public sbyte Discipline { get; set; }
        [DataMember]
        public sbyte Motivate { get; set; }
        [DataMember]
        public sbyte Physiotherapy { get; set; }
        [DataMember]
        public sbyte Adaptability { get; set; }
        [DataMember]
        public sbyte Determination { get; set; }
        [DataMember]
        public sbyte LevelOfDiscipline { get; set; }
        [DataMember]
        public sbyte JudgingPlayerAbility { get; set; }
        [DataMember]
        public sbyte JudgingPlayerPotential { get; set; }
        [DataMember]
        public sbyte TacticalKnowledge { get; set; }
    }

    [DataContract]
    public class ServiceFinances
    {
        [DataMember]
        public int SalaryBudget { get; set; }
        [DataMember]
        public int TransferBudget { get; set; }
        [DataMember]
        public int OpeningBalance { get; set; }
        [DataMember]
        public int SeasonSalaries { get; set; }
    }

    [DataContract]
    public class ServiceTeam
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Code { get; set; }
        [DataMember]
        public ServiceStaff Coach { get; set; }
        [DataMember]
        public ServicePlayer[] Players { get; set; }
    }

    [DataContract]
    public class ServiceTeamBasic
    {
        [DataMember]
        public int TeamUID { get; set; }
        [DataMember]
        public string TeamName { get; set; }
    }

    /// <summary>
    /// A planned retirement, as the retirement operations give and SaveRetirement takes it.
    /// </summary>
    [DataContract]
    public class ServiceRetirement
    {
        [DataMember]
        public int PlayerId { get; set; }
        [DataMember]
        public string PlayerName { get; set; }
        [DataMember]
        public int Age { get; set; }
        [DataMember]
        public string Nation { get; set; }
        [DataMember]
        public string ClubName { get; set; }
        [DataMember]
        public string Positions { get; set; }
        [DataMember]
        public string Division { get; set; }
        [DataMember]
        public string AnnouncedDate { get; set; }
        [DataMember]
        public string RetireDate { get; set; }
    }

    /// <summary>
    /// A transfer agreed for a later date, as the transfer operations give and SaveFutureTransfer takes it.
    /// </summary>
    [DataContract]
    public class ServiceFutureTransfer
    {
        [DataMember]
        public int PlayerId { get; set; }
        [DataMember]
        public int PlayerUID { get; set; }
        [DataMember]
        public string PlayerName { get; set; }
        [DataMember]
        public int OldClubUID { get; set; }
        [DataMember]
        public string OldClubName { get; set; }
        [DataMember]
        public int NewClubUID { get; set; }
        [DataMember]
        public string NewClubName { get; set; }
        [DataMember]
        public int Fee { get; set; }
        [DataMember]
        public string TransferDate { get; set; }
        [DataMember]
        public string Modified { get; set; }
        [DataMember]
        public ServiceFutureTransferContract Contract { get; set; }
        [DataMember]
        public int CurrentTeamId { get; set; }
        [DataMember]
        public string CurrentTeamName { get; set; }
        [DataMember]
        public string ContractStatus { get; set; }
        [DataMember]
        public int ParentClubId { get; set; }
        [DataMember]
        public string ParentClubName { get; set; }
        [DataMember]
        public int OtherTeamId { get; set; }
        [DataMember]
        public string OtherTeamName { get; set; }
        [DataMember]
        public string IsApproved { get; set; }
        [DataMember]
        public ServiceFutureTransferContract PreviousContract { get; set; }
    }

    [DataContract]
    public class ServiceFutureTransferContract
    {
        [DataMember]
        public string StartDate { get; set; }
        [DataMember]
        public string EndDate { get; set; }
        [DataMember]
        public int Wage { get; set; }
        [DataMember]
        public int ContractType { get; set; }
        [DataMember]
        public string PrevStartDate { get; set; }
        [DataMember]
        public string PrevExpireDate { get; set; }
    }

    [DataContract]
    public class ServicePreset
    {
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Category { get; set; }
    }

    [DataContract]
    public class ServiceFavorites
    {
        [DataMember]
        public ServicePlayer[] Players { get; set; }
        [DataMember]
        public ServiceStaff[] Staffs { get; set; }
        [DataMember]
        public ServiceSimpleClub[] Clubs { get; set; }
    }

    [DataContract]
    public class ServiceSponsor
    {
        internal ServiceSponsor(Sponsor sponsor)
        {
            Type = sponsor.Type.ToString();
            Value = sponsor.Value;
            EndDate = sponsor.EndDate.ToShortDateString();
        }

        [DataMember]
        public string Type { get; set; }
        [DataMember]
        public int Value { get; set; }
        [DataMember]
        public string EndDate { get; set; }
    }

    [DataContract]
    public class ServiceLoan
    {
        internal ServiceLoan(ClubDebt debt)
        {
            Amount = debt.Amount;
            LoanedFrom = debt.LoanedFrom.ToString();
            StartDate = debt.StartDate.ToShortDateString();
            EndDate = debt.EndDate.ToShortDateString();
        }

        [DataMember]
        public int Amount { get; set; }
        [DataMember]
        public string LoanedFrom { get; set; }
        [DataMember]
        public string StartDate { get; set; }
        [DataMember]
        public string EndDate { get; set; }
    }

    [DataContract]
    public class ServiceTacticFamiliarity
    {
        internal ServiceTacticFamiliarity(TacticFamiliarity familiarity)
        {
            Formation = familiarity.Formation;
            Mentality = familiarity.Mentality;
            PassingStyle = familiarity.PassingStyle;
            CreativeFreedom = familiarity.CreativeFreedom;
            ClosingDown = familiarity.ClosingDown;
            Marking = familiarity.Marking;
            Tempo = familiarity.Tempo;
            Width = familiarity.Width;
        }

        [DataMember]
        public byte Formation { get; set; }
        [DataMember]
        public byte Mentality { get; set; }
        [DataMember]
        public byte PassingStyle { get; set; }
        [DataMember]
        public byte CreativeFreedom { get; set; }
        [DataMember]
        public byte ClosingDown { get; set; }
        [DataMember]
        public byte Marking { get; set; }
        [DataMember]
        public byte Tempo { get; set; }
        [DataMember]
        public byte Width { get; set; }
    }
}
