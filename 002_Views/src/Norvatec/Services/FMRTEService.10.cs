using Norvatec.Framework;
using Norvatec.Framework.Commands;
using Norvatec.Framework.Expressions;
using Norvatec.Framework.Freezer;
using Norvatec.Framework.GameObjects;
using Norvatec.Framework.Logging;
using Norvatec.Framework.Queries;
using Norvatec.Framework.XmlGameData;
using Norvatec.Services.Commands;
using Norvatec.Services.DataServices;
using Norvatec.Services.Queries;
using System;
using System.ServiceModel;

namespace Norvatec.Services
{
    public partial class FMRTEService : IFMRTEService
    {
        /// <summary>
        /// Maps an staff to a service staff
        /// </summary>
        /// <param name="staff">The staff to convert.</param>
        /// <returns>The converted staff.</returns>
        private ServiceStaff MapStaff(Staff staff)
        {
            // Create the service object
            ServiceStaff cstaff = new ServiceStaff();

            #region Mapping
            cstaff.Id = staff.Id;
            // Nationality is the ToString of the staff's own value, while NationalityCode comes
            // from the Nation object, so the two can differ in form.
            cstaff.Nationality = staff.Nationality.ToString();
            cstaff.Name = staff.Name;
            cstaff.Surname = staff.Surname;
            cstaff.IsManager = staff.IsManager;
            cstaff.CanLead = staff.CanLead;
            cstaff.IsTrainer = staff.IsTrainer;
            // ContractType stays null when the staff has no contract, and Contract is read only
            // when HasContract is true.
            cstaff.ContractType = staff.HasContract ? staff.Contract.Type.ToString() : null;
            // Team and Nation are read without a null check, so every staff passed in must have
            // both set or the mapping throws.
            cstaff.TeamID = staff.Team.Id;
            cstaff.TeamName = staff.Team.Name;
            cstaff.NationalityCode = staff.Nation.Code;
            // ToShortDateString formats with the current thread culture, so the same birth date
            // can come out as a different string depending on where the service runs.
            cstaff.DateOfBirth = staff.DateOfBirth.ToShortDateString();
            cstaff.Height = staff.Height;
            cstaff.Weight = staff.Weight;
            cstaff.IsBestOld = staff.IsBestOld;
            cstaff.IsBestYoung = staff.IsBestYoung;
            cstaff.IsBestPlayerNationality = staff.IsBestPlayerNationality;
            cstaff.IsBestPlayerClub = staff.IsBestPlayerClub;
            // GuidId comes from the shared Freezer instance rather than from the staff itself, so
            // each call to MapStaff calls Freeze once for this staff.
            cstaff.GuidId = Freezer.Instance.Freeze(staff);
            cstaff.HasTacticFamiliarity = staff.HasTacticFamiliarity;
            // This query runs for every staff, even when HasTacticFamiliarity is false, so
            // TacticFamiliarity is filled whatever that flag says.
            cstaff.TacticFamiliarity = new TacticFamiliarityQuery().Execute(staff.Id, 448);
            cstaff.PersonReputation = MapReputation(staff);
            cstaff.Personality = MapPersonality(staff);
            // The game's StaffRoleAttributes are exposed under the name ManagerRoleAttributes.
            cstaff.ManagerRoleAttributes = MapRoleAttributes(staff);
            cstaff.Coaching = MapCoachingAttributes(staff);
            cstaff.ChairmanAttributes = MapChairmanAttributes(staff);
            cstaff.TechnicalDirectorRoleAttributes = MapTechnicalDirectorAttributes(staff);
            cstaff.ScoutAttributes = MapScoutAttributes(staff);
            cstaff.Positions = MapPositions(staff);
            // Contract is null for a staff without a contract, matching the null ContractType
            // above, so callers must check for null before reading either.
            cstaff.Contract = staff.HasContract ? MapContract(staff.Contract) : null;
            return cstaff;
            #endregion
        }

        /// <summary>
        /// Maps an staff to a service person personality
        /// </summary>
        /// <param name="staff">The staff to convert.</param>
        /// <returns>The converted person personality.</returns>
        private ServicePersonPersonality MapPersonality(Staff staff)
        {
            // Create the service object
            ServicePersonPersonality cspers = new ServicePersonPersonality();

            #region Mapping
            // Every field here reads through staff.Personality, which must not be null.
            cspers.Adaptability = staff.Personality.Adaptability;
            cspers.Ambition = staff.Personality.Ambition;
            cspers.Loyalty = staff.Personality.Loyalty;
            cspers.Pressure = staff.Personality.Pressure;
            cspers.Professional = staff.Personality.Professional;
            cspers.Sportsmanship = staff.Personality.Sportsmanship;
            cspers.Temperament = staff.Personality.Temperament;
            cspers.Controversy = staff.Personality.Controversy;
            return cspers;
            #endregion
        }

        /// <summary>
        /// Maps an staff to a service person reputation
        /// </summary>
        /// <param name="staff">The staff to convert.</param>
        /// <returns>The converted person reputation.</returns>
        private ServicePersonReputation MapReputation(Staff staff)
        {
            // Create the service object
            ServicePersonReputation cprep = new ServicePersonReputation();

            #region Mapping
            // The reputations sit directly on the staff, not on a sub-object, so no null check on
            // a child is needed here.
            cprep.CurrentReputation = staff.CurrentReputation;
            cprep.HomeReputation = staff.HomeReputation;
            cprep.WorldReputation = staff.WorldReputation;
            return cprep;
            #endregion
        }

        /// <summary>
        /// Maps an staff to a service staff role attributes
        /// </summary>
        /// <param name="staff">The staff to convert.</param>
        /// <returns>The converted staff role attributes.</returns>
        private ServiceStaffRoleAttributes MapRoleAttributes(Staff staff)
        {
            // Create the service object
            ServiceStaffRoleAttributes cstaffrolatt = new ServiceStaffRoleAttributes();

            #region Mapping
            cstaffrolatt.Adapting = staff.StaffRoleAttributes.Adapting;
            cstaffrolatt.Determination = staff.StaffRoleAttributes.Determination;
            cstaffrolatt.Judging_Player_Potential = staff.StaffRoleAttributes.Judging_Player_Potential;
            cstaffrolatt.Judging_Player_Ability = staff.StaffRoleAttributes.Judging_Player_Ability;
            cstaffrolatt.Judging_Staff_Ability = staff.StaffRoleAttributes.Judging_Staff_Ability;
            cstaffrolatt.Judging_Staff_Potential = staff.StaffRoleAttributes.Judging_Staff_Potential;
            cstaffrolatt.Knowledge_of_Game = staff.StaffRoleAttributes.Knowledge_of_Game;
            cstaffrolatt.Man_Management = staff.StaffRoleAttributes.Man_Management;
            cstaffrolatt.Negotiating = staff.StaffRoleAttributes.Negotiating;
            cstaffrolatt.Tactical_Adaptability = staff.StaffRoleAttributes.Tactical_Adaptability;
            return cstaffrolatt;
            #endregion
        }

        /// <summary>
        /// Maps an staff to a service staff coaching attributes
        /// </summary>
        /// <param name="staff">The staff to convert.</param>
        /// <returns>The converted staff coaching attributes.</returns>
        private ServiceStaffCoachingAttributes MapCoachingAttributes(Staff staff)
        {
            // Create the service object
            ServiceStaffCoachingAttributes csca = new ServiceStaffCoachingAttributes();

            #region Mapping
            csca.Attacking = staff.StaffCoachingAttributes.Attacking;
            csca.Defending = staff.StaffCoachingAttributes.Defending;
            csca.Fitness = staff.StaffCoachingAttributes.Fitness;
            csca.Goalkeeping = staff.StaffCoachingAttributes.Goalkeeping;
            csca.Mental = staff.StaffCoachingAttributes.Mental;
            csca.Organising = staff.StaffCoachingAttributes.Organising;
            csca.Tactical = staff.StaffCoachingAttributes.Tactical;
            csca.Technical = staff.StaffCoachingAttributes.Technical;
            csca.Working_with_Youngsters = staff.StaffCoachingAttributes.Working_with_Youngsters;
            // Level is copied along with the coaching skills so the caller receives it in the same
            // object.
            csca.Level = staff.StaffCoachingAttributes.Level;
            return csca;
            #endregion
        }

        /// <summary>
        /// Maps an staff to a service staff chairman attributes
        /// </summary>
        /// <param name="staff">The staff to convert.</param>
        /// <returns>The converted staff chairman attributes.</returns>
        private ServiceStaffChairmanAttributes MapChairmanAttributes(Staff staff)
        {
            // Create the service object
            ServiceStaffChairmanAttributes cschaatt = new ServiceStaffChairmanAttributes();

            #region Mapping
            // Chairman judging fields come from StaffChairmanAttributes, separate from the role
            // attributes of the same name, so their values may differ.
            cschaatt.Judging_Player_Ability = staff.StaffChairmanAttributes.Judging_Player_Ability;
            cschaatt.Judging_Player_Potential = staff.StaffChairmanAttributes.Judging_Player_Potential;
            cschaatt.Judging_Staff_Ability = staff.StaffChairmanAttributes.Judging_Staff_Ability;
            cschaatt.Judging_Staff_Potential = staff.StaffChairmanAttributes.Judging_Staff_Potential;
            return cschaatt;
            #endregion
        }
    }
}
