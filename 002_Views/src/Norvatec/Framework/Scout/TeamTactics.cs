using System.Collections.Generic;
using System.Linq;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Scouting;

namespace Norvatec.Framework.Scout
{
    /// <summary>
    /// The places on the pitch the formations page draws.
    /// </summary>
    public enum PlayerPosition
    {
        GK, DL, DC, DR, DM, WBL, WBR, ML, MC, MR, AML, AMC, AMR, ST
    }

    /// <summary>
    /// How well a player plays one place.
    /// </summary>
    internal struct PlayerPositionRate
    {
        public PlayerPosition Position { get; set; }

        public double Rate { get; set; }
    }

    /// <summary>
    /// A player as a lineup shows him: his name and his ratings for the places of the pitch.
    /// </summary>
    internal sealed class LineupPlayer
    {
        public LineupPlayer(FMRTE_Framework.GameObjects.Player player, List<PlayerPositionRate> rates)
        {
            Name = player.DisplayedName;
            Player = new RatedPlayer(rates);
        }

        public string Name { get; }

        public RatedPlayer Player { get; }
    }

    internal sealed class RatedPlayer
    {
        public RatedPlayer(List<PlayerPositionRate> rates)
        {
            PositionRates = rates;
        }

        public List<PlayerPositionRate> PositionRates { get; }
    }

    /// <summary>
    /// One of the framework's formations, by the name it carries.
    /// </summary>
    internal sealed class Tactic
    {
        public Tactic(Formation formation)
        {
            Formation = formation;
        }

        public Formation Formation { get; }

        public string Name => Formation.TaticName;
    }

    /// <summary>
    /// A formation filled with a squad's best players for each of its places, and its rating: the
    /// average of the eleven players' ratings in their places.
    /// </summary>
    internal sealed class TeamTacticEvaluation
    {
        public string Name { get; set; }

        public double Rating { get; set; }

        public List<KeyValuePair<LineupPlayer, PlayerPosition>> Lineup { get; } = new List<KeyValuePair<LineupPlayer, PlayerPosition>>();

        public override string ToString() => Name;
    }

    /// <summary>
    /// Fills the framework's formations with a squad: each place, in the formation's order, takes
    /// the best rated player not placed yet among those at or above the fitness asked for.
    /// </summary>
    internal sealed class BestFormationsCalculator
    {
        /// <summary>
        /// Each player's rating for each place, read from the game once for all the formations.
        /// </summary>
        private readonly Dictionary<(FMRTE_Framework.GameObjects.Player, EnumPlayerPositions), double> ratings = new Dictionary<(FMRTE_Framework.GameObjects.Player, EnumPlayerPositions), double>();

        public BestFormationsCalculator()
        {
            new BestFormations();
        }

        public IEnumerable<Tactic> Tactics => BestFormations.Formations.Select(formation => new Tactic(formation));

        public TeamTacticEvaluation Evaluate(List<FMRTE_Framework.GameObjects.Player> players, Tactic tactic, int condition)
        {
            var evaluation = new TeamTacticEvaluation { Name = tactic.Name };
            var available = players.Where(player => player.Condition >= condition).ToList();
            double total = 0;
            foreach (EnumPlayerPositions place in tactic.Formation.FormationPositions)
            {
                var best = available.OrderByDescending(player => Rate(player, place)).FirstOrDefault();
                if (best == null)
                {
                    continue;
                }
                available.Remove(best);
                total += Rate(best, place);
                var rates = Places.Select(pair => new PlayerPositionRate { Position = pair.Value, Rate = Rate(best, pair.Key) }).ToList();
                evaluation.Lineup.Add(new KeyValuePair<LineupPlayer, PlayerPosition>(new LineupPlayer(best, rates), Places[place]));
            }
            evaluation.Rating = total / 11;
            return evaluation;
        }

        private double Rate(FMRTE_Framework.GameObjects.Player player, EnumPlayerPositions place)
        {
            if (!ratings.TryGetValue((player, place), out double rating))
            {
                ratings[(player, place)] = rating = player.PositionRate(place).ActualRating;
            }
            return rating;
        }

        /// <summary>
        /// The framework's places as the pitch draws them: the sweeper with the central defenders,
        /// both strikers as one. The page shows a place's first rating, so DC comes before SW.
        /// </summary>
        private static readonly Dictionary<EnumPlayerPositions, PlayerPosition> Places = new Dictionary<EnumPlayerPositions, PlayerPosition>
        {
            { EnumPlayerPositions.GK, PlayerPosition.GK }, { EnumPlayerPositions.DC, PlayerPosition.DC },
            { EnumPlayerPositions.DL, PlayerPosition.DL }, { EnumPlayerPositions.SW, PlayerPosition.DC },
            { EnumPlayerPositions.DR, PlayerPosition.DR }, { EnumPlayerPositions.WBL, PlayerPosition.WBL },
            { EnumPlayerPositions.WBR, PlayerPosition.WBR }, { EnumPlayerPositions.DMC, PlayerPosition.DM },
            { EnumPlayerPositions.ML, PlayerPosition.ML }, { EnumPlayerPositions.MC, PlayerPosition.MC },
            { EnumPlayerPositions.MR, PlayerPosition.MR }, { EnumPlayerPositions.AML, PlayerPosition.AML },
            { EnumPlayerPositions.AMC, PlayerPosition.AMC }, { EnumPlayerPositions.AMR, PlayerPosition.AMR },
            { EnumPlayerPositions.FS, PlayerPosition.ST }, { EnumPlayerPositions.TS, PlayerPosition.ST }
        };
    }
}
