using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;

namespace FMRTE_Framework.ActionsCenter
{
    public partial class FMAction
    {
        /// <summary>
        /// Runs the action on the destination destID names: its index in the loaded list of its
        /// kind (for the team and club groups, the index of the team or club).
        /// </summary>
        private bool executeChangeAttribute(String destID, String extra)
        {
            int index;
            if (!Int32.TryParse(destID, out index) || index < 0)
                return false;

            switch (_Destination)
            {
                case DestinationType.Player:
                    return index < ObjectManager.Players.Count && applyToGameObject(ObjectManager.Players[index]);
                case DestinationType.TeamPlayers:
                    return index < ObjectManager.Teams.Count && applyToPlayerList(ObjectManager.Teams[index].Players);
                case DestinationType.TeamStaffMembers:
                    return index < ObjectManager.Teams.Count && applyToStaffList(staffOf(ObjectManager.Teams[index].Club));
                case DestinationType.ClubStaffMembers:
                    return index < ObjectManager.Clubs.Count && applyToStaffList(staffOf(ObjectManager.Clubs[index]));
                case DestinationType.Staff:
                    return index < ObjectManager.NonPlayingStaff.Count && applyToGameObject(ObjectManager.NonPlayingStaff[index]);
                case DestinationType.HumanPlayer:
                    return index < ObjectManager.Gamers.Count && applyToGameObject(ObjectManager.Gamers[index]);
                case DestinationType.Team:
                    return index < ObjectManager.Teams.Count && applyToGameObject(ObjectManager.Teams[index]);
                case DestinationType.Club:
                    return index < ObjectManager.Clubs.Count && applyToGameObject(ObjectManager.Clubs[index]);
                case DestinationType.City:
                    return index < ObjectManager.Cities.Count && applyToGameObject(ObjectManager.Cities[index]);
                case DestinationType.Nation:
                    return index < ObjectManager.Countries.Count && applyToGameObject(ObjectManager.Countries[index]);
            }
            return false;
        }

        /// <summary>
        /// Runs the action on the object at the address. originType is the kind of that object; an
        /// action meant for another kind of object is not run.
        /// </summary>
        private bool executeChangeAttributeByMemoryAddress(UInt32 address, String extra, DestinationType? originType)
        {
            Type destinationType = getTypeOfDestination(originType ?? _Destination);
            if (destinationType == null || destinationType != getTypeOfDestination())
                return false;

            return applyToGameObject(Activator.CreateInstance(destinationType, address));
        }

        /// <summary>
        /// The staff members the club's staff relations name.
        /// </summary>
        private static List<GameObjects.Staff> staffOf(Club club)
        {
            return club.Staff.Where(relation => relation.StaffObject != null).Select(relation => relation.StaffObject).ToList();
        }

        /// <summary>
        /// Writes Value into the attribute the path names ("Condition", or "Group-Attribute" for an
        /// attribute of a group the object holds).
        /// </summary>
        private bool applyToGameObject(Object gameObject)
        {
            Object destination;
            PropertyInfo property = findPropertyAndDestination(gameObject, new List<String>(_Attribute.Split('-')), out destination);
            return property != null && executeChangeAttribute(property, destination) == ActionReturnType.ActionExecuted;
        }
    }
}
