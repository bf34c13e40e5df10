/*
 * Converts game Player objects into ServicePlayer objects that the service returns.
 * FMRTE_PlayerToServicePlayer copies the scalar fields, turns some values into display strings,
 * and hands each nested group to a helper. The contract helpers turn clauses and bonuses into
 * arrays, and getPositions copies the per-position ratings. getStaff runs the player conversion
 * over a whole list and sorts the result.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Web;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Business;
using System.Data.SqlClient;
using FMRTE_Framework.ServerCommunication;

namespace FMRTEService
{
    public partial class FMRTEService : IFMRTEService
    {
        /// <summary>
        /// Each player is converted with includeContract false, so every entry's Contract is null.
        /// The list is then ordered by FirstName. OrderBy is stable, so two players named "Ana"
        /// keep their input order. An empty list gives an empty array.
        /// </summary>
        private ServicePlayer[] getStaff(List<Player> aStaff) {
            ServicePlayer[] result = new ServicePlayer[] { };
            List<ServicePlayer> lstPlayers = new List<ServicePlayer>();
            foreach (Player plr in aStaff) {
                ServicePlayer sp = FMRTE_PlayerToServicePlayer(plr, false);
                lstPlayers.Add(sp);
            }
            result = lstPlayers.OrderBy((p) => p.FirstName).ToArray();
            return result;
        }
        /// <summary>
        /// includeContract defaults to true. getStaff passes false to leave out the contract
        /// details.
        /// </summary>
        private ServicePlayer FMRTE_PlayerToServicePlayer(Player p, bool includeContract = true){
            ServicePlayer sp = new ServicePlayer();
            sp.Id = p.Id;
            sp.FirstName = p.FirstName;
            sp.LastName = p.LastName;
            sp.CommonName = p.CommonName;
            sp.FullName = p.FullName;
            // A player without Positions gets an empty description. getPositions handles the same
            // null case further down.
            sp.PositionDescription = (p.Positions != null) ? p.Positions.Description : string.Empty;
            sp.Age = p.Age;
            // Wage is a string so that a player with no contract can show an empty value instead
            // of a number.
            sp.Wage = p.HasContract ? p.Contract.Wage.ToString() : string.Empty;
            sp.NationId = p.Nation.Id;
            sp.NationName = p.Nation.Name;
            sp.ClubName = p.Club.Name;
            sp.DateOfBirth = p.DateOfBirth.ToShortDateString();
            sp.CurrentAbility = p.CurrentAbility;
            sp.PotentialAbility = p.PotentialAbility;
            sp.CurrentReputation = p.CurrentReputation;
            sp.HomeReputation = p.HomeReputation;
            sp.WorldReputation = p.WorldReputation;
            sp.Height = p.Height;
            sp.Weight = p.Weight;
            sp.LeftFoot = p.LeftFoot;
            sp.RightFoot = p.RightFoot;
            sp.Value = p.Value;
            sp.Morale = p.Morale;
            // The frozen flag comes from the shared Freezer singleton, not from the player object.
            sp.IsFrozen = FMRTE_Framework.Freezer.Freezer.Instance.IsFrozen(p);
            // Every converted player starts out unselected.
            sp.Selected = ServiceUtil.ConvertFromBool(false);
            sp.PicturePath = new PictureLocator().GetPicturePath(p.Id, "PICTURE_KIND");
            sp.Condition = p.Condition;
            sp.Jadedness = p.Jadedness;
            sp.Happiness = p.Happiness;
            sp.SquadNumber = p.SquadNumber;
            // All three checks must hold. For example, a contract with a ReleaseClauseFee of 0
            // gives false.
            sp.HasReleaseClause = p.Contract != null && p.HasContract && p.Contract.ReleaseClauseFee > 0;
            sp.Technical = getTechnicalAttributes(p);
            sp.Mental = getMentalAttributes(p);
            sp.Physical = getPhysicalAttributes(p);
            sp.Goalkeeping = getGoalkeepingAttributes(p);
            sp.Hidden = getHiddenAttributes(p);
            sp.Personality = getPersonalityAttributes(p);
            sp.Injuries = getInjuries(p);
            sp.History = getHistory(p);
            sp.Positions = getPositions(p);
            // Both flags are evaluated, because & does not short-circuit on bools. If HasContract
            // is true and includeContract is false, the result is still null.
            sp.Contract = (p.HasContract & includeContract) ? getContract(p.Contract) : null;
            return sp;
        }
        /// <summary>
        /// Returns an empty array, never null, when Clausule is null or empty. Callers can
        /// therefore iterate the result without a null check.
        /// </summary>
        private ServiceContractClausule[] getContractClausules(FMRTE_Framework.GameObjects.Contract c) {
            ServiceContractClausule[] ret = new ServiceContractClausule[] { };
            if (c.Clausule != null && c.Clausule.Count > 0) { ret = c.Clausule.Select((f) => MNTRTEClausuleToServiceContractClausule(f)).ToArray(); }
            return ret;
        }
        /// <summary>
        /// Like the clause mapping, a null or empty Bonus list gives an empty array rather than
        /// null.
        /// </summary>
        private ServiceContractBonus[] getContractBonus(FMRTE_Framework.GameObjects.Contract c) {
            ServiceContractBonus[] ret = new ServiceContractBonus[] { };
            if (c.Bonus != null && c.Bonus.Count > 0)
            {
                ret = c.Bonus.Select((b) => MNTRTEBonusToServiceContractBonus(b)).ToArray();
            }
            return ret;
        }
        /// <summary>
        /// When Positions is null, a default ServicePositions is returned with none of its fields
        /// set.
        /// </summary>
        private ServicePositions getPositions(FMRTE_Framework.GameObjects.Player plr) {
            ServicePositions result = new ServicePositions();
            if (plr.Positions == null) { return result; }
            result.Goalkeeper = plr.Positions.Goalkeeper;
            result.Sweeper = plr.Positions.Sweeper;
            result.DefenderLeft = plr.Positions.DefenderLeft;
            result.DefenderCentral = plr.Positions.DefenderCentral;
            result.DefenderRight = plr.Positions.DefenderRight;
            result.DefensiveMidfielder = plr.Positions.DefensiveMidfielder;
            result.WingBackLeft = plr.Positions.WingBackLeft;
            result.WingBackRight = plr.Positions.WingBackRight;
            result.MidfielderLeft = plr.Positions.MidfielderLeft;
            result.MidfielderCentral = plr.Positions.MidfielderCentral;
            result.MidfielderRight = plr.Positions.MidfielderRight;
            result.AttackingMidfielderLeft = plr.Positions.AttackingMidfielderLeft;
            result.AttackingMidfielderCentral = plr.Positions.AttackingMidfielderCentral;
            result.AttackingMidfielderRight = plr.Positions.AttackingMidfielderRight;
            result.Striker = plr.Positions.Striker;
            return result;
        }
    }
}
