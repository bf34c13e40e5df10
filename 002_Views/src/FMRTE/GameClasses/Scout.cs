/*
 * Scores a Player against per-role weight tables and picks the best-scoring role.
 * CalculatePlayerRatingInRole reflects over the player's attribute groups and matches each
 * property by name to a weight on the role's ScoutAttributes. It folds the weighted values into
 * two point totals, which become Rating and TrueRating. GetPlayerRating either rates one requested
 * role or sweeps eleven roles, passing each result through RetainBestRole, which keeps the higher
 * Rating and the higher TrueRating separately. The sweep reuses one PlayerRating object for every
 * role, so each result must be retained before the next calculation overwrites it.
 */
using System;
using FMRTE_Framework.GameObjects;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace FMRTE.GameClasses
{
	/// <summary>
	/// Holds no fields; all state lives in the PlayerRating objects passed between the methods.
	/// </summary>
	[Serializable()]
	sealed internal class Scout
	{
		public Scout()
		{
		}

		/// <summary>
		/// Fills Rating and TrueRating on the given pPlayerRating and returns that same object;
		/// only its PlayerPositionRole is read, to choose the weight table.
		/// </summary>
		private PlayerRating CalculatePlayerRatingInRole(Player pPlayer, PlayerRating pPlayerRating)
		{
			ScoutAttributes scoutages = ExtensionMethods.GetScoutAttributesHelper(pPlayerRating.PlayerPositionRole);

			// Both totals start at 5000, so with no matching properties, or a null player, the
			// scores come from these seeds alone.
			double _NptsPos = 5000;
			double _NptsNeg = 5000;

			if (pPlayer != null)
			{
				Type pType = null;
				// Weights are looked up by the player property's name; a player property with no
				// same-named property on ScoutAttributes is skipped.
				Type playerType = scoutages.GetType();
				pType = ExtensionMethods.EnableMockObjects(pPlayer).GetType();

				var props = pType.GetProperties();
				for (int i = 0; i < props.Length; i++)
				{
					var prop = props[i];
					var mockedI = playerType.GetProperty(prop.Name);

					if (mockedI != null)
					{
						// The unboxing cast needs the property value to be a boxed sbyte, and any
						// other type throws InvalidCastException; the short cast of the weight
						// below has the same rule.
						var valueA = (sbyte)prop.GetValue(ExtensionMethods.EnableMockObjects(pPlayer), null);

						if (pPlayer.Hidden == ((byte)1))
						{
							//If player is hidden, the testing is done sort of blindly.
							valueA = (sbyte)(valueA * 2);
						}

						var valueG = (short)mockedI.GetValue(scoutages, null);

						// Weights below 60 reward the attribute: value 15 with weight 40 adds 600
						// to the positive total. Weights of 60 or more subtract value times weight
						// from the negative total, so 15 with weight 80 lowers it by 1200.
						if (valueG < 60)
							_NptsPos += valueA * valueG;
						else
							_NptsNeg += (-valueA) * valueG;
					}
				}

				// The same matching and weighting repeat for the technical, mental, physical and
				// goalkeeping groups, each against the ScoutAttributes type.
				pType = ExtensionMethods.GetTechnicalAttributes(pPlayer).GetType();
				var propsA = pType.GetProperties();
				for (int i = 0; i < propsA.Length; i++)
				{
					var prop = propsA[i];
					var mockedI = playerType.GetProperty(prop.Name);

					if (mockedI != null)
					{
						var valueA = (sbyte)prop.GetValue(ExtensionMethods.GetTechnicalAttributes(pPlayer), null);

						if (pPlayer.Hidden == ((byte)1))
						{
							//If player is hidden, the testing is done sort of blindly.
							valueA = (sbyte)(valueA * 2);
						}

						var valueG = (short)mockedI.GetValue(scoutages, null);

						if (valueG < 60)
							_NptsPos += valueA * valueG;
						else
							_NptsNeg += (-valueA) * valueG;
					}
				}

				pType = ExtensionMethods.GetMentalAttributes(pPlayer).GetType();
				var propsC = pType.GetProperties();
				for (int i = 0; i < propsC.Length; i++)
				{
					var prop = propsC[i];
					var mockedI = playerType.GetProperty(prop.Name);

					if (mockedI != null)
					{
						var valueA = (sbyte)prop.GetValue(ExtensionMethods.GetMentalAttributes(pPlayer), null);

						if (pPlayer.Hidden == ((byte)1))
						{
							//If player is hidden, the testing is done sort of blindly.
							valueA = (sbyte)(valueA * 2);
						}

						var valueG = (short)mockedI.GetValue(scoutages, null);

						if (valueG < 60)
							_NptsPos += valueA * valueG;
						else
							_NptsNeg += (-valueA) * valueG;
					}
				}

				pType = ExtensionMethods.GetPhysicalAttributes(pPlayer).GetType();
				var propsM = pType.GetProperties();
				for (int i = 0; i < propsM.Length; i++)
				{
					var prop = propsM[i];
					var mockedI = playerType.GetProperty(prop.Name);

					if (mockedI != null)
					{
						var valueA = (sbyte)prop.GetValue(ExtensionMethods.GetPhysicalAttributes(pPlayer), null);

						if (pPlayer.Hidden == ((byte)1))
						{
							//If player is hidden, the testing is done sort of blindly.
							valueA = (sbyte)(valueA * 2);
						}

						var valueG = (short)mockedI.GetValue(scoutages, null);

						if (valueG < 60)
							_NptsPos += valueA * valueG;
						else
							_NptsNeg += (-valueA) * valueG;
					}
				}

				pType = ExtensionMethods.GetGoalkeepingAttributes(pPlayer).GetType();
				var propsO = pType.GetProperties();
				for (int i = 0; i < propsO.Length; i++)
				{
					var prop = propsO[i];
					var mockedI = playerType.GetProperty(prop.Name);

					if (mockedI != null)
					{
						var valueA = (sbyte)prop.GetValue(ExtensionMethods.GetGoalkeepingAttributes(pPlayer), null);

						if (pPlayer.Hidden == ((byte)1))
						{
							//If player is hidden, the testing is done sort of blindly.
							valueA = (sbyte)(valueA * 2);
						}

						var valueG = (short)mockedI.GetValue(scoutages, null);

						if (valueG < 60)
							_NptsPos += valueA * valueG;
						else
							_NptsNeg += (-valueA) * valueG;
					}
				}

				pType = ExtensionMethods.GetPreferredMoves(pPlayer).GetType();
				// Preferred moves are matched against the nested Preferred_moves object rather
				// than against ScoutAttributes itself.
				playerType = scoutages.Preferred_moves.GetType();

				props = pType.GetProperties();
				for (int i = 0; i < props.Length; i++)
				{
					var prop = props[i];
					var mockedI = playerType.GetProperty(prop.Name);

					if (mockedI != null)
					{
						var valueA = (sbyte)prop.GetValue(ExtensionMethods.GetPreferredMoves(pPlayer), null);
						var valueG = (short)mockedI.GetValue(scoutages.Preferred_moves, null);

						// Each preferred move value is scaled by ten and, unlike the other groups,
						// is not doubled for hidden players.
						valueA = (sbyte)(valueA * 10);

						if (valueG < 60)
							_NptsPos += valueA * valueG;
						else
							_NptsNeg += (-valueA) * valueG;
					}
				}
			}

			double Rating = 3000;
			double Rp = 1000;

			// Below 20000 positive points, or with no positive weight total, the role gets a flat
			// 5000. Example: 30000 points over a total of 15000 gives 2000.
			if (_NptsPos >= 20000 && scoutages.PositivePointsTotal > 0)
				Rating = _NptsPos / scoutages.PositivePointsTotal * 1000;
			else
				Rating = 5000;

			// Rp drops 100 for every NegativePointsTotal's worth of remaining negative points:
			// 4000 over 2000 gives 1000 - 200 + 1000 = 1800. Because heavy weights lower the
			// negative total, it can reach zero or below, and then Rp is 2000.
			if (_NptsNeg > 0 && scoutages.NegativePointsTotal > 0)
				Rp = (1000 - (_NptsNeg / scoutages.NegativePointsTotal) * 100) + 1000;
			else
				Rp = 2000;

			// Weights Rating by 3 and Rp by 7: 2000 and 1800 give 6000 + 12600 = 18600. TrueRating
			// adds three times current reputation minus current ability, so reputation 120 and
			// ability 140 take 60 off.
			pPlayerRating.Rating = Rating * 3 + Rp * 7;
			pPlayerRating.TrueRating = pPlayerRating.Rating + (ExtensionMethods.GetCurrentReputation(pPlayer) - ExtensionMethods.GetCurrentAbility(pPlayer)) * 3;

			// Both scores are floored at 2000, and TrueRating is derived from Rating before Rating
			// itself is floored.
			if (pPlayerRating.TrueRating < 2000)
				pPlayerRating.TrueRating = 2000;

			if (pPlayerRating.Rating < 2000)
				pPlayerRating.Rating = 2000;

			return pPlayerRating;
		}

		/// <summary>
		/// Sweeps GK, SW, CB, FB, WB, DM, M, AM, WG, FS and TS in that order; WM is only reachable
		/// through the other overload. ppp starts as the object returned by
		/// GetPlayerRatingChampions, so its initial ratings take part in the first comparison.
		/// </summary>
		public PlayerRating GetPlayerRating(Player pPlayer)
		{
			PlayerRating ppp = ExtensionMethods.GetPlayerRatingChampions();

			PlayerRating pPlayerRating = ExtensionMethods.GetPlayerRatingChampions();

			pPlayerRating.PlayerGeneralPosition = EnumPlayerGeneralPositions.GK;
			pPlayerRating.PlayerPositionRole = EnumPlayerGeneralPositions.GK;

			// pPlayerRating is reused for every role; RetainBestRole copies its ratings and
			// positions out before the next call overwrites Rating and TrueRating.
			pPlayerRating = CalculatePlayerRatingInRole(pPlayer, pPlayerRating);

			ppp = RetainBestRole(ppp, pPlayerRating);

			pPlayerRating.PlayerGeneralPosition = EnumPlayerGeneralPositions.SW;
			pPlayerRating.PlayerPositionRole = EnumPlayerGeneralPositions.SW;

			pPlayerRating = CalculatePlayerRatingInRole(pPlayer, pPlayerRating);			
			ppp = RetainBestRole(ppp, pPlayerRating);			

			pPlayerRating.PlayerGeneralPosition = EnumPlayerGeneralPositions.CB;
			pPlayerRating.PlayerPositionRole = EnumPlayerGeneralPositions.CB;

			pPlayerRating = CalculatePlayerRatingInRole(pPlayer, pPlayerRating);			
			ppp = RetainBestRole(ppp, pPlayerRating);			

			pPlayerRating.PlayerGeneralPosition = EnumPlayerGeneralPositions.FB;
			pPlayerRating.PlayerPositionRole = EnumPlayerGeneralPositions.FB;

			pPlayerRating = CalculatePlayerRatingInRole(pPlayer, pPlayerRating);			
			ppp = RetainBestRole(ppp, pPlayerRating);			

			pPlayerRating.PlayerGeneralPosition = EnumPlayerGeneralPositions.WB;
			pPlayerRating.PlayerPositionRole = EnumPlayerGeneralPositions.WB;

			pPlayerRating = CalculatePlayerRatingInRole(pPlayer, pPlayerRating);			
			ppp = RetainBestRole(ppp, pPlayerRating);			

			pPlayerRating.PlayerGeneralPosition = EnumPlayerGeneralPositions.DM;
			pPlayerRating.PlayerPositionRole = EnumPlayerGeneralPositions.DM;

			pPlayerRating = CalculatePlayerRatingInRole(pPlayer, pPlayerRating);			
			ppp = RetainBestRole(ppp, pPlayerRating);			

			pPlayerRating.PlayerGeneralPosition = EnumPlayerGeneralPositions.M;
			pPlayerRating.PlayerPositionRole = EnumPlayerGeneralPositions.M;

			pPlayerRating = CalculatePlayerRatingInRole(pPlayer, pPlayerRating);			
			ppp = RetainBestRole(ppp, pPlayerRating);			

			pPlayerRating.PlayerGeneralPosition = EnumPlayerGeneralPositions.AM;
			pPlayerRating.PlayerPositionRole = EnumPlayerGeneralPositions.AM;

			pPlayerRating = CalculatePlayerRatingInRole(pPlayer, pPlayerRating);			
			ppp = RetainBestRole(ppp, pPlayerRating);			

			pPlayerRating.PlayerGeneralPosition = EnumPlayerGeneralPositions.WG;
			pPlayerRating.PlayerPositionRole = EnumPlayerGeneralPositions.WG;

			pPlayerRating = CalculatePlayerRatingInRole(pPlayer, pPlayerRating);			
			ppp = RetainBestRole(ppp, pPlayerRating);			

			pPlayerRating.PlayerGeneralPosition = EnumPlayerGeneralPositions.FS;
			pPlayerRating.PlayerPositionRole = EnumPlayerGeneralPositions.FS;

			pPlayerRating = CalculatePlayerRatingInRole(pPlayer, pPlayerRating);			
			ppp = RetainBestRole(ppp, pPlayerRating);			

			pPlayerRating.PlayerGeneralPosition = EnumPlayerGeneralPositions.TS;
			pPlayerRating.PlayerPositionRole = EnumPlayerGeneralPositions.TS;

			pPlayerRating = CalculatePlayerRatingInRole(pPlayer, pPlayerRating);			
			ppp = RetainBestRole(ppp, pPlayerRating);


			return ppp;
		}

		/// <summary>
		/// Rates a single role; the switch sets both PlayerGeneralPosition and PlayerPositionRole
		/// to the requested value.
		/// </summary>
		public PlayerRating GetPlayerRating(Player pPlayer, EnumPlayerGeneralPositions pPlayerRole)
		{
			PlayerRating pPlayerRating = ExtensionMethods.GetPlayerRatingChampions();

			switch (pPlayerRole)
            {
				case EnumPlayerGeneralPositions.GK:
					pPlayerRating.PlayerGeneralPosition = EnumPlayerGeneralPositions.GK;
					pPlayerRating.PlayerPositionRole = EnumPlayerGeneralPositions.GK;
					break;
				case EnumPlayerGeneralPositions.SW:
					pPlayerRating.PlayerGeneralPosition = EnumPlayerGeneralPositions.SW;
					pPlayerRating.PlayerPositionRole = EnumPlayerGeneralPositions.SW;
					break;
				case EnumPlayerGeneralPositions.CB:
					pPlayerRating.PlayerGeneralPosition = EnumPlayerGeneralPositions.CB;
					pPlayerRating.PlayerPositionRole = EnumPlayerGeneralPositions.CB;
					break;
				case EnumPlayerGeneralPositions.FB:
					pPlayerRating.PlayerGeneralPosition = EnumPlayerGeneralPositions.FB;
					pPlayerRating.PlayerPositionRole = EnumPlayerGeneralPositions.FB;
					break;
				case EnumPlayerGeneralPositions.WB:
					pPlayerRating.PlayerGeneralPosition = EnumPlayerGeneralPositions.WB;
					pPlayerRating.PlayerPositionRole = EnumPlayerGeneralPositions.WB;
					break;
				case EnumPlayerGeneralPositions.DM:
					pPlayerRating.PlayerGeneralPosition = EnumPlayerGeneralPositions.DM;
					pPlayerRating.PlayerPositionRole = EnumPlayerGeneralPositions.DM;
					break;
				case EnumPlayerGeneralPositions.M:
					pPlayerRating.PlayerGeneralPosition = EnumPlayerGeneralPositions.M;
					pPlayerRating.PlayerPositionRole = EnumPlayerGeneralPositions.M;
					break;
				case EnumPlayerGeneralPositions.AM:
					pPlayerRating.PlayerGeneralPosition = EnumPlayerGeneralPositions.AM;
					pPlayerRating.PlayerPositionRole = EnumPlayerGeneralPositions.AM;
					break;
				case EnumPlayerGeneralPositions.WG:
					pPlayerRating.PlayerGeneralPosition = EnumPlayerGeneralPositions.WG;
					pPlayerRating.PlayerPositionRole = EnumPlayerGeneralPositions.WG;
					break;
				case EnumPlayerGeneralPositions.FS:
					pPlayerRating.PlayerGeneralPosition = EnumPlayerGeneralPositions.FS;
					pPlayerRating.PlayerPositionRole = EnumPlayerGeneralPositions.FS;
					break;
				case EnumPlayerGeneralPositions.TS:
					pPlayerRating.PlayerGeneralPosition = EnumPlayerGeneralPositions.TS;
					pPlayerRating.PlayerPositionRole = EnumPlayerGeneralPositions.TS;
					break;
				case EnumPlayerGeneralPositions.WM:
					pPlayerRating.PlayerGeneralPosition = EnumPlayerGeneralPositions.WM;
					pPlayerRating.PlayerPositionRole = EnumPlayerGeneralPositions.WM;
					break;
				// For a value with no case, the positions stay as GetPlayerRatingChampions
				// returned them, and the weight table is chosen from that PlayerPositionRole.
				default:
					pPlayerRating.TrueRating = 3000;
					pPlayerRating.Rating = 3000;
					break;
			}


			pPlayerRating = CalculatePlayerRatingInRole(pPlayer, pPlayerRating);

			return pPlayerRating;
		}


		/// <summary>
		/// Builds a result from GetPlayerRatingChampions and fills its two halves independently:
		/// TrueRating goes with PlayerGeneralPosition, and Rating goes with PlayerPositionRole. The
		/// two winners may therefore come from different roles.
		/// </summary>
		private PlayerRating RetainBestRole(PlayerRating pPlayerRating, PlayerRating pPlayerRatingAlternative)
		{
			PlayerRating ppp = ExtensionMethods.GetPlayerRatingChampions();

			// The comparison is strictly greater-than, so on a tie the alternative, the newer role
			// in the sweep, wins; the Rating comparison below works the same way.
			if (pPlayerRating.TrueRating > pPlayerRatingAlternative.TrueRating)
			{
				ppp.TrueRating = pPlayerRating.TrueRating;
				ppp.PlayerGeneralPosition = pPlayerRating.PlayerGeneralPosition;
			}
			else
			{
				ppp.TrueRating = pPlayerRatingAlternative.TrueRating;
				ppp.PlayerGeneralPosition = pPlayerRatingAlternative.PlayerGeneralPosition;
			}

			if (pPlayerRating.Rating > pPlayerRatingAlternative.Rating)
			{
				ppp.Rating = pPlayerRating.Rating;
				ppp.PlayerPositionRole = pPlayerRating.PlayerPositionRole;
			}
			else
			{
				ppp.Rating = pPlayerRatingAlternative.Rating;
				ppp.PlayerPositionRole = pPlayerRatingAlternative.PlayerPositionRole;
			}

			return ppp;
		}
	}
}
