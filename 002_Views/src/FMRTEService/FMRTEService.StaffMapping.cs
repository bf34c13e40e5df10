/*
 * Builds service-side copies of game staff records by reading each value through the StaffDynamic
 * accessors on the Global singleton, or through the membership lists held by Global.Freezer.
 * Nothing here writes back to the game objects. getServiceStaff turns a whole list into an array
 * by calling staffToSerivce once per entry and then sorting by last name. The other private
 * helpers each build a smaller grouped view of one staff member (personality, reputation, one-off
 * roles, coaching, chairman) from the same accessors, so their values match the matching fields of
 * a full ServiceStaff read at the same moment.
 */
using System.Collections.Generic;
using System.Linq;
using FMRTE_Framework.Database;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.GameObjects.Competitions;

namespace FMRTEService
{
    public partial class FMRTEService : IFMRTEService
    {
        // converts a list of game_manager staff objects to an array of service staff
        private ServiceStaff[] getServiceStaff(List<Staff> pStaff)
        {
            // An empty pStaff gives back an empty array rather than null; pStaff itself must not
            // be null, because the foreach below would throw on it.
            ServiceStaff[] result = { };
            List<ServiceStaff> _staff = new List<ServiceStaff>();

            // Entries are converted in input order, one ServiceStaff per element, so a Staff
            // listed twice appears twice in the result.
            foreach (Staff s in pStaff)
            {
                ServiceStaff _s = staffToSerivce(s);
                _staff.Add(_s);
            }

            // OrderBy is a stable sort using the default string comparer, so two staff with the
            // same Lname keep their input order, and an entry whose Lname is null sorts before all
            // others.
            result = _staff.OrderBy(x => x.Lname).ToArray();

            return result;
        }

        // converts a game_manager staff object to a service staff object
        private ServiceStaff staffToSerivce(Staff pStaff)
        {
            // Each call builds a fresh ServiceStaff and fills it field by field;
            // Global.GetInstance() is called again for every read rather than cached, so all reads
            // go through whatever instance the singleton returns at that moment.
            ServiceStaff staff = new ServiceStaff();

            // main attributes
            staff.Id = Global.GetInstance().StaffDynamic.GetStaffID(pStaff);
            staff.Fname = Global.GetInstance().StaffDynamic.GetStaffFname(pStaff);
            // Lname is the sort key that getServiceStaff orders the converted list by.
            staff.Lname = Global.GetInstance().StaffDynamic.GetStaffLname(pStaff);
            // The role comes back as a numeric id and is stored as its text form, so callers
            // receive digits such as "5" rather than a role name.
            staff.Role = Global.GetInstance().StaffDynamic.GetStaffRoleId(pStaff).ToString();
            staff.IsMarried = Global.GetInstance().StaffDynamic.isMarried(pStaff);
            // The staff record supplies a nation value that is resolved into a country through the
            // Freezer lookup before it is stored.
            staff.Nation = Global.Freezer.GetCountry(Global.GetInstance().StaffDynamic.GetStaffNation(pStaff));
            // ToShortDateString follows the current thread culture, so the same birth date is
            // written as 3/14/1980 under en-US but 14/03/1980 under en-GB, and callers parsing Dob
            // must use the same culture.
            staff.Dob = Global.GetInstance().StaffDynamic.GetStaffDob(pStaff).ToShortDateString();

            // goon attributes
            staff.Heigth = Global.GetInstance().StaffDynamic.GetStaffHeigth(pStaff);
            staff.Width = Global.GetInstance().StaffDynamic.GetStaffWidth(pStaff);
            staff.Weight = Global.GetInstance().StaffDynamic.GetStaffWeight(pStaff);
            staff.Age = Global.GetInstance().StaffDynamic.GetStaffAge(pStaff);
            staff.Wage = Global.GetInstance().StaffDynamic.GetStaffWage(pStaff);
            staff.Status = Global.GetInstance().StaffDynamic.GetStaffStatus(pStaff);
            // The raw general ratio is stored multiplied by 2000, so a raw value of 3 is sent as
            // 6000.
            staff.Ratio = Global.GetInstance().StaffDynamic.GetAttributeGeneralRatio(pStaff) * 2000;

            // base attributes
            staff.BaseCoaching = Global.GetInstance().StaffDynamic.GetAttributeGeneralCoaching(pStaff);
            staff.BasePersonality = Global.GetInstance().StaffDynamic.GetAttributeGeneralPersonality(pStaff);
            staff.BaseJudgeYouthAbility = Global.GetInstance().StaffDynamic.GetAttributeGeneralJudgingYouthAbility(pStaff);
            staff.BaseJudgePlayerAbility = Global.GetInstance().StaffDynamic.GetAttributeGeneralJudgingPlayerAbility(pStaff);
            staff.BaseJudgeYouthPotential = Global.GetInstance().StaffDynamic.GetAttributeGeneralJudgingYouthPotential(pStaff);
            staff.BaseJudgePlayerPotential = Global.GetInstance().StaffDynamic.GetAttributeGeneralJudgingPlayerPotential(pStaff);


            // chairman attributes
            staff.IsChairman = Global.Freezer.GetChairman().isStaffInList(pStaff);
            // Three of the four chairman values are passed through tryParseNullInt before storing;
            // ChairmanIsLazy below is stored as read. getStaffChairmanAttributes follows the same
            // split.
            staff.ChairmanAttentionToDetail = tryParseNullInt(Global.GetInstance().StaffDynamic.GetAttributeChairmanAttentionToDetail(pStaff));
            staff.ChairmanFriendliness = tryParseNullInt(Global.GetInstance().StaffDynamic.GetAttributeChairmanFriendliness(pStaff));
            staff.ChairmanIsLazy = Global.GetInstance().StaffDynamic.GetAttributeChairmanIsLazy(pStaff);
            staff.ChairmanInformationFeedback = tryParseNullInt(Global.GetInstance().StaffDynamic.GetAttributeChairmanInformationFeedback(pStaff));

            // coaching attributes
            staff.Coaching = Global.GetInstance().StaffDynamic.GetAttributeCoaching(pStaff);
            staff.Attacking = Global.GetInstance().StaffDynamic.GetAttributeCoachingAttacking(pStaff);
            staff.Defending = Global.GetInstance().StaffDynamic.GetAttributeCoachingDefending(pStaff);
            staff.TalentDetection = Global.GetInstance().StaffDynamic.GetAttributeCoachingTalentDetection(pStaff);
            staff.Motivation = Global.GetInstance().StaffDynamic.GetAttributeCoachingMotivation(pStaff);
            staff.Discipline = Global.GetInstance().StaffDynamic.GetAttributeCoachingDiscipline(pStaff);
            staff.Mental = Global.GetInstance().StaffDynamic.GetAttributeCoachingMental(pStaff);
            staff.Technical = Global.GetInstance().StaffDynamic.GetAttributeCoachingTechnical(pStaff);
            staff.Tactical = Global.GetInstance().StaffDynamic.GetAttributeCoachingTactical(pStaff);
            staff.Professionality = Global.GetInstance().StaffDynamic.GetAttributeCoachingProfessionality(pStaff);
            staff.Ouput = Global.GetInstance().StaffDynamic.GetAttributeCoachingOutput(pStaff);

            // personality
            staff.Personality = Global.GetInstance().StaffDynamic.GetAttributePersonality(pStaff);
            staff.Loyalty = Global.GetInstance().StaffDynamic.GetAttributePersonalityLoyalty(pStaff);
            staff.Drinking = Global.GetInstance().StaffDynamic.GetAttributePersonalityDrinking(pStaff);
            staff.Smoking = Global.GetInstance().StaffDynamic.GetAttributePersonalitySmoking(pStaff);
            staff.Gambling = Global.GetInstance().StaffDynamic.GetAttributePersonalityGambling(pStaff);
            staff.Family = Global.GetInstance().StaffDynamic.GetAttributePersonalityFamily(pStaff);
            staff.Ambition = Global.GetInstance().StaffDynamic.GetAttributePersonalityAmbition(pStaff);
            staff.Controversy = Global.GetInstance().StaffDynamic.GetAttributePersonalityControversy(pStaff);
            staff.Temper = Global.GetInstance().StaffDynamic.GetAttributePersonalityTemper(pStaff);
            staff.Determination = Global.GetInstance().StaffDynamic.GetAttributePersonalityDetermination(pStaff);
            staff.Avarice = Global.GetInstance().StaffDynamic.GetAttributePersonalityAvarice(pStaff);

            // reputation
            staff.CaptainReputation = Global.GetInstance().StaffDynamic.GetAttributeReputationCaptain(pStaff);
            staff.LeaderReputation = Global.GetInstance().StaffDynamic.GetAttributeReputationLeader(pStaff);
            staff.InternationalReputation = Global.GetInstance().StaffDynamic.GetAttributeReputationInternational(pStaff);
            staff.SchoolingReputation = Global.GetInstance().StaffDynamic.GetAttributeReputationSchooling(pStaff);

            // The returned object is not stored anywhere here, so changing it does not affect the
            // Staff it came from or later conversions.
            return staff;
        }

        // gets a staff member's personality attributes
        private ServicePersonPersonality getStaffPersonalityAttributes(Staff pStaff)
        {
            // Fills eight personality traits; Gambling and Avarice, which staffToSerivce reads,
            // are not set on this object.
            ServicePersonPersonality attribs = new ServicePersonPersonality();

            attribs.Loyalty = Global.GetInstance().StaffDynamic.GetAttributePersonalityLoyalty(pStaff);
            attribs.Drinking = Global.GetInstance().StaffDynamic.GetAttributePersonalityDrinking(pStaff);
            attribs.Smoking = Global.GetInstance().StaffDynamic.GetAttributePersonalitySmoking(pStaff);
            attribs.Family = Global.GetInstance().StaffDynamic.GetAttributePersonalityFamily(pStaff);
            attribs.Ambition = Global.GetInstance().StaffDynamic.GetAttributePersonalityAmbition(pStaff);
            attribs.Controversy = Global.GetInstance().StaffDynamic.GetAttributePersonalityControversy(pStaff);
            attribs.Temper = Global.GetInstance().StaffDynamic.GetAttributePersonalityTemper(pStaff);
            attribs.Determination = Global.GetInstance().StaffDynamic.GetAttributePersonalityDetermination(pStaff);

            return attribs;
        }

        // gets person's reputation attributes
        private ServicePersonReputation getStaffReputationAttributes(Staff pStaff)
        {
            // Only the captain, leader and international reputations are read here; the schooling
            // reputation that staffToSerivce copies is not part of this object.
            ServicePersonReputation attribs = new ServicePersonReputation();

            attribs.Captain = Global.GetInstance().StaffDynamic.GetAttributeReputationCaptain(pStaff);
            attribs.Leader = Global.GetInstance().StaffDynamic.GetAttributeReputationLeader(pStaff);
            attribs.International = Global.GetInstance().StaffDynamic.GetAttributeReputationInternational(pStaff);

            return attribs;
        }

        // gets a staffs one-off roles
        private ServiceStaffRoleAttributes getStaffRoleAttributes(Staff pStaff)
        {
            // Each flag is set on its own, so a staff member can have several true at once. The
            // first six checks look the person up by the id from GetStaffID, and the last seven
            // test the Staff object against a Freezer list.
            ServiceStaffRoleAttributes roles = new ServiceStaffRoleAttributes();

            // GetStaffID is called again for each of these id-based checks instead of being read
            // once and reused.
            roles.IsScout = Global.Freezer.GetScout().doesScoutExist(Global.GetInstance().StaffDynamic.GetStaffID(pStaff));
            roles.IsGoalkeeper = Global.Freezer.GetGoalkeeper().doesGoalkeeperExist(Global.GetInstance().StaffDynamic.GetStaffID(pStaff));
            roles.IsPhysio = Global.Freezer.GetPhysioInstance().doesPhysioExist(Global.GetInstance().StaffDynamic.GetStaffID(pStaff));
            roles.IsGoon = Global.Freezer.GetGoon().doesGoonExist(Global.GetInstance().StaffDynamic.GetStaffID(pStaff));
            roles.IsComissioner = Global.Freezer.GetComissioner().doesComissionerExist(Global.GetInstance().StaffDynamic.GetStaffID(pStaff));
            roles.IsCoach = Global.Freezer.GetCoach().doesCoachExist(Global.GetInstance().StaffDynamic.GetStaffID(pStaff));
            // From here on, membership is tested with isStaffInList on the Staff object itself
            // rather than on its id.
            roles.IsCaptain = Global.Freezer.GetCaptainsInstance().isStaffInList(pStaff);
            // Uses the same chairman list check as IsChairman in staffToSerivce, so both agree for
            // the same staff member.
            roles.IsChairman = Global.Freezer.GetChairman().isStaffInList(pStaff);
            roles.IsCaretaker = Global.Freezer.GetCareTaker().isStaffInList(pStaff);
            roles.IsPresident = Global.Freezer.GetPresidentInstance().isStaffInList(pStaff);
            roles.IsPrivateSecretary = Global.Freezer.GetPrivateSecretary().isStaffInList(pStaff);
            roles.IsProgrammeDirector = Global.Freezer.GetProgrammeDirector().isStaffInList(pStaff);
            roles.IsSecretary = Global.Freezer.GetSecretary().isStaffInList(pStaff);

            return roles;
        }

        // gets the staff's coaching attributes
        private ServiceStaffCoachingAttributes getStaffCoachingAttributes(Staff pStaff)
        {
            // Reads the same ten coaching-area accessors that staffToSerivce uses, but not the
            // general Coaching value, and stores them under Coaching-prefixed names.
            ServiceStaffCoachingAttributes attribs = new ServiceStaffCoachingAttributes();

            attribs.CoachingDiscipline = Global.GetInstance().StaffDynamic.GetAttributeCoachingDiscipline(pStaff);
            attribs.CoachingMental = Global.GetInstance().StaffDynamic.GetAttributeCoachingMental(pStaff);
            attribs.CoachingTechnical = Global.GetInstance().StaffDynamic.GetAttributeCoachingTechnical(pStaff);
            attribs.CoachingTactical = Global.GetInstance().StaffDynamic.GetAttributeCoachingTactical(pStaff);
            attribs.CoachingProfessionality = Global.GetInstance().StaffDynamic.GetAttributeCoachingProfessionality(pStaff);
            attribs.CoachingOutput = Global.GetInstance().StaffDynamic.GetAttributeCoachingOutput(pStaff);
            attribs.CoachingAttacking = Global.GetInstance().StaffDynamic.GetAttributeCoachingAttacking(pStaff);
            attribs.CoachingDefending = Global.GetInstance().StaffDynamic.GetAttributeCoachingDefending(pStaff);
            attribs.CoachingTalentDetection = Global.GetInstance().StaffDynamic.GetAttributeCoachingTalentDetection(pStaff);
            attribs.CoachingMotivation = Global.GetInstance().StaffDynamic.GetAttributeCoachingMotivation(pStaff);

            return attribs;
        }

        // get chairman staff attributes
        private ServiceStaffChairmanAttributes getStaffChairmanAttributes(Staff pStaff)
        {
            // IsLazy is stored as read, while the other three values go through tryParseNullInt,
            // the same handling that staffToSerivce applies to its chairman fields.
            ServiceStaffChairmanAttributes attribs = new ServiceStaffChairmanAttributes();

            attribs.IsLazy = Global.GetInstance().StaffDynamic.GetAttributeChairmanIsLazy(pStaff);
            attribs.AttentionToDetail = tryParseNullInt(Global.GetInstance().StaffDynamic.GetAttributeChairmanAttentionToDetail(pStaff));
            attribs.InformationFeedback = tryParseNullInt(Global.GetInstance().StaffDynamic.GetAttributeChairmanInformationFeedback(pStaff));
            attribs.Friendliness = tryParseNullInt(Global.GetInstance().StaffDynamic.GetAttributeChairmanFriendliness(pStaff));

            return attribs;
        }

    }
}
