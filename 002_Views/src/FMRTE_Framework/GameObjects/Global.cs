/*
 * Static helpers that read game state through the version given to setGameVersion: the in-game
 * date, the active object, the save-game index and the save-game name. Every reader goes through
 * Global.version.MemoryAddresses, so setGameVersion must run first; if it has not, the failure is
 * caught like any other. Each property catches failures and returns a fallback (1 January 1900,
 * null, -1 or an empty string) rather than throwing. MonthDifference is an extension method that
 * counts calendar months between two dates.
 */
using System;
using System.Windows;
using FMRTE_Framework.DataManagment;

namespace FMRTE_Framework.GameObjects
{
    using System.Linq;

    using GarsaNia.Managers;

    internal static class Global
    {
        public static FMSupportedVersion version;

        public static void setGameVersion(FMSupportedVersion gameVer)
        {
            version = gameVer;
        }

        /// <summary>
        /// Counts calendar-month steps and ignores days: 31 Jan 2020 against 1 Dec 2019 gives (1 -
        /// 12) + 12 * 1 = 1. The result is negative when lValue is the earlier date.
        /// </summary>
        public static int MonthDifference(this DateTime lValue, DateTime rValue)
        {
            var toRetVal = ((lValue.Month - rValue.Month));
            toRetVal += 12 * (lValue.Year - rValue.Year);
            return toRetVal;
        }

        /// <summary>
        /// Current game date.
        /// </summary>
        public static DateTime IngameDate
        {
            get
            {
                DateTime retVal;
                try
                {
                    retVal = Runtime.ReadDateTime(Global.version.MemoryAddresses.CurrentDateTime.Offset);
                }
                catch
                {
                    // Any read failure gives 1 January 1900 instead of an exception.
                    retVal = new DateTime(1900, 1, 1);
                }
                return retVal;
            }
        }


        /// <summary>
        /// Active object in game. Returns NULL if there is no object selected.
        /// </summary>
        internal static BaseObject ActiveObject
        {
            get
            {
                BaseObject toRetVal;
                try
                {
                    int address = Runtime.ReadUInt32(Global.version.MemoryAddresses.ActiveObject.Offset);
                    // A zero value means nothing is selected.
                    if (address == 0)
                    {
                        toRetVal = null;
                    }
                    else if (address < 0x2FFFFFF)
                    {
                        // Non-zero values below 0x2FFFFFF are turned away the same way and give
                        // null.
                        toRetVal = null;
                    }
                    else
                    {
                        // A negative PointerOffset uses the address as read. Zero or more makes
                        // one further read at address + PointerOffset.
                        if (Global.version.MemoryAddresses.ActiveObject.PointerOffset >= 0)
                        {
                            address = Runtime.ReadUInt32(address + Global.version.MemoryAddresses.ActiveObject.PointerOffset);
                        }

                        // The value stored at the resolved address decides the kind. A match with
                        // PlayerValue, PlayerStaffValue or AgentValue builds that object from the
                        // address minus that type's own value offset.
                        int value = Runtime.ReadUInt32(address);
                        if (value == Global.version.MemoryAddresses.PlayerValue)
                        {
                            toRetVal = new Player((uint)(address - Player.playerValueOffsetOld));
                        }
                        else if (value == Global.version.MemoryAddresses.PlayerStaffValue)
                        {
                            toRetVal = new PlayerStaff((uint)(address - PlayerStaff.playerStaffValueOffset));
                        }
                        else if (value == Global.version.MemoryAddresses.AgentValue)
                        {
                            toRetVal = new Agent((uint)(address - Agent.agentValueOffset));
                        }
                        else if (ObjectManager.Teams.Where(a => a.MemoryAddress == address).Count() > 0)
                        {
                            // Otherwise the address is looked up among known teams. If some
                            // country's first team has that address, the country is returned;
                            // otherwise the team's club is. If more than one team shares the
                            // address, Single throws and the catch returns null.
                            Nation nation;
                            int add = ObjectManager.Teams.Where(a => a.MemoryAddress == address).Single().MemoryAddress;
                            // Countries whose Teams is null are skipped. An empty Teams list
                            // throws at index 0, and the catch then returns null.
                            if ((nation = ObjectManager.Countries.Find(a => a.Teams != null && a.Teams[0].MemoryAddress == add)) != null)
                            {
                                toRetVal = nation;
                            }
                            else
                            {
                                toRetVal = ObjectManager.Teams.Where(a => a.MemoryAddress == address).Single().Club;
                            }
                        }
                        else if (ObjectManager.NonPlayingStaff.Where(a => a.PersonMemoryAddress == address).Count() > 0)
                        {
                            // Non-playing staff, competitions, officials and countries are then
                            // searched in that order, and the first match wins. Staff and
                            // officials are matched by PersonMemoryAddress, the others by
                            // MemoryAddress.
                            toRetVal = ObjectManager.NonPlayingStaff.Where(a => a.PersonMemoryAddress == address).Single();
                        }
                        else if (ObjectManager.Competitions.Where(a => a.MemoryAddress == address).Count() > 0)
                        {
                            toRetVal = ObjectManager.Competitions.Where(a => a.MemoryAddress == address).Single();
                        }
                        else if (ObjectManager.Officials.Where(a => a.PersonMemoryAddress == address).Count() > 0)
                        {
                            toRetVal = ObjectManager.Officials.Where(a => a.PersonMemoryAddress == address).Single();
                        }
                        else if (ObjectManager.Countries.Where(a => a.MemoryAddress == address).Count() > 0)
                        {
                            toRetVal = ObjectManager.Countries.Where(a => a.MemoryAddress == address).Single();
                        }
                        else
                        {
                            // An address that matches nothing known also gives null.
                            toRetVal = null;
                        }
                    }

                }
                catch (Exception)
                {
                    // Any exception gives null, the same as having nothing selected.
                    toRetVal = null;
                }
                return toRetVal;
            }
        }



        /// <summary>
        /// Get current save game index. Return -1 on failure.
        /// </summary>
        public static int CurrentSaveGame
        {
            get
            {
                int toRetVal;
                try
                {

                    // SaveGameOffset is a plain int, not a MemoryAddress. Whatever is read is
                    // returned as is; -1 comes only from a throwing read.
                    int saveGameNo = Runtime.ReadUInt32(Global.version.MemoryAddresses.SaveGameOffset);
                    toRetVal = saveGameNo;
                }
                catch
                {
                    toRetVal = -1;
                }
                return toRetVal;
            }
        }


        /// <summary>
        /// Gets save game name - returns an empty string if save game name was incorrect.
        /// </summary>
        public static string CurrentSaveName
        {
            get
            {
                string toRetVal = string.Empty;
                string temp;

                try
                {
                    // An Offset of 0 or the default -1 skips the read, leaving the empty string.
                    if (Global.version.MemoryAddresses.SaveGameName.Offset > 0)
                    {
                        temp = Runtime.ReadString(Global.version.MemoryAddresses.SaveGameName.Offset, null, 0x40);
                        // Empty or whitespace-only text is dropped, so the result is either real
                        // text or string.Empty.
                        if (!string.IsNullOrWhiteSpace(temp))
                        {
                            toRetVal = temp;
                        }
                    }

                }
                catch
                {
                }

                return toRetVal;

            }
        }
    }
}
