/*
 * Filters the loaded staff list by optional name, club, nation, age, current-ability and
 * potential-ability criteria, then returns one ten-item page of the matches converted to service
 * objects. Each filter narrows the same query in turn, so every given criterion must match. The
 * result is null when staff data is not available or when the requested page holds no matches.
 */
using System;
using System.Linq;
using System.Web;
using System.Data.Objects;
using System.ServiceModel;
using log4net;
using FMRTE_DAL;
using FMRTE_Framework.GameObjects.Enums;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Views;
using FMRTE_Framework;
using FMRTE_Framework.Utility;
using System.Data.Objects.SqlClient;
using System.Dynamic;
using System.Collections.Concurrent;

namespace FMRTEService
{
    public partial class FMRTEService:IFMRTEService
    {
        public ServiceStaff[] GetStaff(string name, string team, string nation, int ageSignal, int age, int valueSignal, int caSignal, int ca, int paSignal, int pa,int page)
        {
            // Stays null unless staff data is available and the page has at least one match, so
            // callers get null rather than an empty array.
            ServiceStaff[] res = null;
            if (DataHandler.IsDataAvailable == DataStatus.AvailableStaff)
            {
                // The Where clauses below only build up this query, and nothing is evaluated until
                // ToList runs.
                var staffs = DataHandler.Staff.AsQueryable();

                if (!string.IsNullOrWhiteSpace(name))
                {
                    int id;
                    // A purely numeric name is matched exactly against the staff ID. Any other
                    // text is a case-insensitive substring match on SearchableNames, with
                    // surrounding spaces trimmed; for example, "123" finds only ID 123.
                    if (int.TryParse(name, out id))
                    {
                        staffs = staffs.Where(st => st.ID == id);
                    }
                    else
                    {
                        staffs = staffs.Where(st => st.SearchableNames.ToLower().Contains(name.Trim().ToLower()));
                    }
                }

                if (!string.IsNullOrWhiteSpace(team))
                {
                    int id;
                    if (int.TryParse(team, out id))
                    {
                        // When a team filter is given, staff without a contract are always
                        // excluded, and HasContract is checked before the club is read.
                        staffs = staffs.Where(st => st.HasContract && st.Contract.Club.ID == id);
                    }
                    else
                    {
                        staffs = staffs.Where(st => st.HasContract && st.Contract.Club.ToString().ToLower().Contains(team.Trim().ToLower()));
                    }
                }

                if (!string.IsNullOrWhiteSpace(nation))
                {
                    int id;
                    if (int.TryParse(nation, out id))
                    {
                        staffs = staffs.Where(st => st.Nation.ID == id);
                    }
                    else
                    {
                        staffs = staffs.Where(st => st.Nation.Name.ToLower().Contains(nation.Trim().ToLower()));
                    }
                }

                // Zero turns the age filter off, so an exact age of 0 cannot be searched for.
                // ageSignal picks the comparison: 0 is equal, 1 is not equal, 2 is greater than
                // and 3 is less than. Any other code adds no filter.
                if (age != 0)
                {
                    switch (ageSignal)
                    {
                        case 0:
                            staffs = staffs.Where(st => st.Age == age);
                            break;
                        case 1:
                            staffs = staffs.Where(st => st.Age != age);
                            break;
                        case 2:
                            staffs = staffs.Where(st => st.Age > age);
                            break;
                        case 3:
                            staffs = staffs.Where(st => st.Age < age);
                            break;
                    }
                }

                // The same zero-disables rule and signal codes as for age apply to CA here.
                if (ca != 0)
                {
                    switch (caSignal)
                    {
                        case 0:
                            staffs = staffs.Where(st => st.CA == ca);
                            break;
                        case 1:
                            staffs = staffs.Where(st => st.CA != ca);
                            break;
                        case 2:
                            staffs = staffs.Where(st => st.CA > ca);
                            break;
                        case 3:
                            staffs = staffs.Where(st => st.CA <ca);
                            break;
                    }
                }

                // The same zero-disables rule and signal codes apply to PA here.
                if (pa != 0)
                {
                    switch (paSignal)
                    {
                        case 0:
                            staffs = staffs.Where(st => st.PA == pa);
                            break;
                        case 1:
                            staffs = staffs.Where(st => st.PA != pa);
                            break;
                        case 2:
                            staffs = staffs.Where(st => st.PA > pa);
                            break;
                        case 3:
                            staffs = staffs.Where(st => st.PA < pa);
                            break;
                    }
                }

                // Pages are zero-based with ten items each, so page 2 skips the first 20 matches
                // and takes the next 10.
                int thisPage=10;
                var count = page * thisPage;
                var res2 = staffs.Skip(count).Take(thisPage).ToList();
                if (res2.Count > 0)
                    res = ToServiceStaff(res2);
            }

            return res;
        }
    }
}
