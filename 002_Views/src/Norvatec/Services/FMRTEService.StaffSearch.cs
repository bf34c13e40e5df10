/*
 * Returns one page of non-playing staff that match a set of optional search filters, mapped to
 * service objects. GetStaff works only when the game data is loaded. It starts from
 * ObjectManager.NonPlayingStaff and stacks a Where clause for each filter that was supplied: name,
 * club, nation, age, CA and PA. It then skips to the requested page, takes up to one page of
 * staff, and converts each one through MapStaff.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Offsets;
using System.Linq.Expressions;

namespace FMRTEService
{
    public partial class FMRTEService : IFMRTEService
    {
        /// <summary>
        /// The name, team and nation strings each match an exact ID when they parse as an integer,
        /// and otherwise match a case-insensitive substring. Each signal value picks how its number
        /// is compared: 0 is equal, 1 is not equal, 2 is greater than and 3 is less than. The page
        /// number starts at zero.
        /// </summary>
        public ServiceStaff[] GetStaff(string name, string team, string nation, int ageSignal, int age, int valueSignal, int caSignal, int ca, int paSignal, int pa, int page)
        {
            // Starts as an empty array, so a search with unloaded data or no matches returns an
            // empty result and not null.
            var results = new ServiceStaff[0];
            if (ObjectManager.DataLoaded == GameLoadedStatus.Loaded)
            {
                var filteredStaff = ObjectManager.NonPlayingStaff.AsQueryable();

                if (!string.IsNullOrWhiteSpace(name))
                {
                    // Numeric input is taken only as an ID, so "123" finds the staff member with
                    // ID 123 and not names that contain those digits.
                    if (int.TryParse(name, out int id))
                    {
                        filteredStaff = filteredStaff.Where(x => x.ID == id);
                    }
                    else
                    {
                        // Both sides are lowered and the input is trimmed, so " smi" matches a
                        // searchable name containing "Smith".
                        filteredStaff = filteredStaff.Where(x => x.SearchableNames.ToLower().Contains(name.Trim().ToLower()));
                    }
                }

                if (!string.IsNullOrWhiteSpace(team))
                {
                    if (int.TryParse(team, out int id))
                    {
                        // The && operator checks HasContract before Contract.Club is read, so
                        // staff without a contract are excluded and Contract is never dereferenced
                        // for them.
                        filteredStaff = filteredStaff.Where(x => x.HasContract && x.Contract.Club.ID == id);
                    }
                    else
                    {
                        filteredStaff = filteredStaff.Where(x => x.HasContract && x.Contract.Club.ToString().ToLower().Contains(team.Trim().ToLower()));
                    }
                }

                if (!string.IsNullOrWhiteSpace(nation))
                {
                    if (int.TryParse(nation, out int id))
                    {
                        filteredStaff = filteredStaff.Where(x => x.Nation.ID == id);
                    }
                    else
                    {
                        filteredStaff = filteredStaff.Where(x => x.Nation.Name.ToLower().Contains(nation.Trim().ToLower()));
                    }
                }

                // A value of zero means no age filter, so age 0 itself cannot be searched for. A
                // signal outside 0 to 3 leaves the set unfiltered.
                if (age != 0)
                {
                    switch (ageSignal)
                    {
                        case 0:
                            filteredStaff = filteredStaff.Where(x => x.Age == age);
                            break;
                        case 1:
                            filteredStaff = filteredStaff.Where(x => x.Age != age);
                            break;
                        case 2:
                            filteredStaff = filteredStaff.Where(x => x.Age > age);
                            break;
                        case 3:
                            filteredStaff = filteredStaff.Where(x => x.Age < age);
                            break;
                    }
                }

                // Follows the same rules as the age filter: zero turns the filter off and an
                // unknown signal adds no condition.
                if (ca != 0)
                {
                    switch (caSignal)
                    {
                        case 0:
                            filteredStaff = filteredStaff.Where(x => x.CA == ca);
                            break;
                        case 1:
                            filteredStaff = filteredStaff.Where(x => x.CA != ca);
                            break;
                        case 2:
                            filteredStaff = filteredStaff.Where(x => x.CA > ca);
                            break;
                        case 3:
                            filteredStaff = filteredStaff.Where(x => x.CA < ca);
                            break;
                    }
                }

                if (pa != 0)
                {
                    switch (paSignal)
                    {
                        case 0:
                            filteredStaff = filteredStaff.Where(x => x.PA == pa);
                            break;
                        case 1:
                            filteredStaff = filteredStaff.Where(x => x.PA != pa);
                            break;
                        case 2:
                            filteredStaff = filteredStaff.Where(x => x.PA > pa);
                            break;
                        case 3:
                            filteredStaff = filteredStaff.Where(x => x.PA < pa);
                            break;
                    }
                }

                // With 11 staff per page, page 2 skips 22 staff and returns items 23 to 33, or
                // fewer on the last page.
                const int pageSize = 11;
                int skip = pageSize * page;

                var result = filteredStaff.Skip(skip).Take(pageSize).ToList();

                // MapStaff runs only when the page has at least one staff member.
                if (result is List<Staff> list && list.Any())
                    results = list.Select(MapStaff).ToArray();
            }

            return results;
        }
    }
}
