using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Offsets;
using System;
using System.Linq;

namespace FMRTEService
{
    public partial class FMRTEService : IFMRTEService
	{
        public ServicePlayer[] GetPlayers(string name, string team, string nation, int ageSignal, int age, int valueSignal, int value, int caSignal, int ca, int paSignal, int pa, int page)
        {
            var ret = new ServicePlayer[] { };

            if(ObjectManager.DataLoaded == GameLoadedStatus.Loaded)
            {
                var players = ObjectManager.Players.ToList();

                if(!string.IsNullOrWhiteSpace(name))
                {
                    if(int.TryParse(name, out int id))
                    {
                        var whole = Queryable.AsQueryable(players);

                        whole = whole.Where(x => x.ID == id);

                        players = whole.ToList();
                    }
                    else
                    {
                        var whole = Queryable.AsQueryable(players);

                        whole = Queryable.Where(whole, x => x.SearchableNames.ToLower().Contains(name.Trim().ToLower()));

                        players = whole.ToList();
                    }
                }

                if(!string.IsNullOrWhiteSpace(team))
                {
                    if(int.TryParse(team, out int id))
                    {
                        var whole = Queryable.AsQueryable(players);

                        whole = whole.Where(x => x.HasContract && x.Contract.Club.ID == id);

                        players = whole.ToList();
                    }
                    else
                    {
                        var whole = Queryable.AsQueryable(players);

                        whole = whole.Where(x => x.HasContract && x.Contract.Club.ToString().ToLower().Contains(team.Trim().ToLower()));

                        players = whole.ToList();
                    }
                }

                if(!string.IsNullOrWhiteSpace(nation))
                {
                    if(int.TryParse(nation, out int id))
                    {
                        var whole = Queryable.AsQueryable(players);

                        whole = whole.Where(x => x.Nation.ID == id);

                        players = whole.ToList();
                    }
                    else
                    {
                        var whole = Queryable.AsQueryable(players);

                        whole = whole.Where(x => x.Nation.Name.ToLower().Contains(nation.Trim().ToLower()));

                        players = whole.ToList();
                    }
                }

                if(age != 0)
                {
                    switch(ageSignal)
                    {
                        // ==
                        case 0:
                            {
                                var whole = Queryable.AsQueryable(players);

                                whole = Queryable.Where(whole, x => x.Age == age);

                                players = whole.ToList();

                                break;
                            }

                        // !=
                        case 1:
                            {
                                var whole = Queryable.AsQueryable(players);

                                whole = Queryable.Where(whole, x => x.Age != age);

                                players = whole.ToList();

                                break;
                            }

                        // >
                        case 2:
                            {
                                var whole = Queryable.AsQueryable(players);

                                whole = Queryable.Where(whole, x => x.Age > age);

                                players = whole.ToList();

                                break;
                            }

                        // <
                        case 3:
                            {
                                var whole = Queryable.AsQueryable(players);

                                whole = Queryable.Where(whole, x => x.Age < age);

                                players = whole.ToList();

                                break;
                            }
                    }
                }

                if(value != 0)
                {
                    switch(valueSignal)
                    {
                        // ==
                        case 0:
                            {
                                var whole = Queryable.AsQueryable(players);

                                whole = Queryable.Where(whole, x => x.Value == value);

                                players = whole.ToList();

                                break;
                            }

                        // !=
                        case 1:
                            {
                                var whole = Queryable.AsQueryable(players);

                                whole = Queryable.Where(whole, x => x.Value != value);

                                players = whole.ToList();

                                break;
                            }

                        // >
                        case 2:
                            {
                                var whole = Queryable.AsQueryable(players);

                                whole = Queryable.Where(whole, x => x.Value > value);

                                players = whole.ToList();

                                break;
                            }

                        // <
                        case 3:
                            {
                                var whole = Queryable.AsQueryable(players);

                                whole = Queryable.Where(whole, x => x.Value < value);

                                players = whole.ToList();

                                break;
                            }
                    }
                }

                if(ca != 0)
                {
                    switch(caSignal)
                    {
                        // ==
                        case 0:
                            {
                                var whole = Queryable.AsQueryable(players);

                                whole = Queryable.Where(whole, x => x.CA == ca);

                                players = whole.ToList();

                                break;
                            }

                        // !=
                        case 1:
                            {
                                var whole = Queryable.AsQueryable(players);

                                whole = Queryable.Where(whole, x => x.CA != ca);

                                players = whole.ToList();

                                break;
                            }

                        // >
                        case 2:
                            {
                                var whole = Queryable.AsQueryable(players);

                                whole = Queryable.Where(whole, x => x.CA > ca);

                                players = whole.ToList();

                                break;
                            }

                        // <
                        case 3:
                            {
                                var whole = Queryable.AsQueryable(players);

                                whole = Queryable.Where(whole, x => x.CA < ca);

                                players = whole.ToList();

                                break;
                            }
                    }
                }

                if(pa != 0)
                {
                    switch(paSignal)
                    {
                        // ==
                        case 0:
                            {
                                var whole = Queryable.AsQueryable(players);

                                whole = Queryable.Where(whole, x => x.PA == pa);

                                players = whole.ToList();

                                break;
                            }

                        // !=
                        case 1:
                            {
                                var whole = Queryable.AsQueryable(players);

                                whole = Queryable.Where(whole, x => x.PA != pa);

                                players = whole.ToList();

                                break;
                            }

                        // >
                        case 2:
                            {
                                var whole = Queryable.AsQueryable(players);

                                whole = Queryable.Where(whole, x => x.PA > pa);

                                players = whole.ToList();

                                break;
                            }

                        // <
                        case 3:
                            {
                                var whole = Queryable.AsQueryable(players);

                                whole = Queryable.Where(whole, x => x.PA < pa);

                                players = whole.ToList();

                                break;
                            }
                    }
                }

#if prod
                const int TakeNumber = 35;
#else
                const int TakeNumber = 10;
#endif
                int amountToSkip = TakeNumber * page;

                players = players.Skip(amountToSkip).Take(TakeNumber).ToList();

                if(players.Count > 0) ret = ToServicePlayer(players);
            }

            return ret;
        }
	}
}
