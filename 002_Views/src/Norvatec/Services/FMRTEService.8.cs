using Norvatec.Framework;
using Norvatec.Framework.GameObjects;
using Norvatec.Framework.GameObjects.Fixtures;
using Norvatec.Framework.Presets;
using Fmrte.Logic;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Web;
using Team = Norvatec.Framework.GameObjects.Team;

namespace Norvatec.Services
{
	/// <summary>
	/// FMRTEService - реализация всех методов сервиса
	/// </summary>
	public partial class FMRTEService : IFMRTEService
	{
		#region IService1Interface members implementation

		/// <summary>
		/// Returns true once the inspire preset is sent for the player with this FM id. Returns
		/// false when the service is not synced, the id is not positive or no player matches. When
		/// the game is not activated, it also answers with HTTP 503.
		/// </summary>
		public bool InspirePlayer(int playerId)
		{
			var res = false;

			// Проверяем, что игра находится в рабочем состоянии
			if (FMRTE.GameInstance.GameStatus == GameStatus.GameActivated)
			{
				if (this.cd552931ca8f015b093306635ee4119b1 != null && this.cd552931ca8f015b093306635ee4119b1.IsFotaSynced && playerId > 0)
				{
					// Ищем игрока по ID на стороне FM (его уже может и не быть)
					var player = this.cd552931ca8f015b093306635ee4119b1.Players.FirstOrDefault(x => x.FmId == playerId);
					// Если игрок найден, то вдохновляем
					if (Converters.IsValue(player))
					{
						var sent = FMRTE.GameInstance.SendPresetMessage(FmPresetTypes.InspirePlayer,
							new List<Player> {player}, PresetActionTargetType.apttPlayer);

						res = true;
					}
				}
			}
			else
			{
				// The 503 lets the front end tell "game not ready" apart from a plain false, which
				// means the player was not found.
				var context = WebOperationContext.Current;
				context.OutgoingResponse.StatusCode = System.Net.HttpStatusCode.ServiceUnavailable;
			}

			return res;
		}

		/// <summary>
		/// Same rules as InspirePlayer, but sends the ban-removal preset.
		/// </summary>
		public bool RemovePlayerBans(int playerId)
		{
			var res = false;

			// Проверяем, что игра находится в рабочем состоянии
			if (FMRTE.GameInstance.GameStatus == GameStatus.GameActivated)
			{
				if (this.cd552931ca8f015b093306635ee4119b1 != null && this.cd552931ca8f015b093306635ee4119b1.IsFotaSynced && playerId > 0)
				{
					// Ищем игрока по ID на стороне FM (его уже может и не быть)
					var player = this.cd552931ca8f015b093306635ee4119b1.Players.FirstOrDefault(x => x.FmId == playerId);
					// Если игрок найден, то снимаем дисквалификации
					if (Converters.IsValue(player))
					{
						var sent = FMRTE.GameInstance.SendPresetMessage(FmPresetTypes.RemovePlayerBans,
							new List<Player> {player}, PresetActionTargetType.apttPlayer);

						res = true;
					}
				}
			}
			else
			{
				var context = WebOperationContext.Current;
				context.OutgoingResponse.StatusCode = System.Net.HttpStatusCode.ServiceUnavailable;
			}

			return res;
		}

		/// <summary>
		/// Returns null unless the session is a save game, the id is positive and the player has a
		/// retirement entry. A missing nation, team or division becomes an empty string.
		/// </summary>
		public ServiceRetirement GetPlayerRetirement(int playerId)
		{
			ServiceRetirement res = null;

			// Проверяем, что сессия SaveGame
			if (this.cd552931ca8f015b093306635ee4119b1.SessionType == SessionType.SaveGame && playerId > 0)
			{
				// Ищем игрока по ID на стороне FM 
				var retire = this.cd552931ca8f015b093306635ee4119b1.Retires.FirstOrDefault(x => x.Player.FmId == playerId);
				// Если игрок найден, то собираем объект и отдаем на фронт
				if (Converters.IsValue(retire))
				{
					// Собираем карточку
					res = new ServiceRetirement
					{
						PlayerId = retire.Player.FmId,
						PlayerName = retire.Player.FullName,
						Positions = retire.Player.PositionsText,
						Nation = Converters.IsValue(retire.Player.Nation) ? retire.Player.Nation.Name : string.Empty,
						Division = Converters.IsValue(retire.Player.Team)
							? Converters.IsValue(retire.Player.Team.Division) ? retire.Player.Team.Division.Name : string.Empty
							: string.Empty,
						AnnouncedDate = retire.AnnouncedDate.ToShortDateString(),
						RetireDate = retire.RetireDate.ToShortDateString(),
					};
				}
			}

			return res;
		}

		/// <summary>
		/// Returns null unless the service is synced, the id is positive and a transfer entry
		/// exists for the player. Only the first matching entry is used. With no completion date,
		/// the transfer date falls back to today.
		/// </summary>
		public ServiceFutureTransfer GetPlayerTransfer(int playerId)
		{
			ServiceFutureTransfer res = null;

			// Проверяем, что сессия SaveGame
			if (this.cd552931ca8f015b093306635ee4119b1 != null && this.cd552931ca8f015b093306635ee4119b1.IsFotaSynced && playerId > 0)
			{
				// Ищем трансфер игрока
				var transfer = this.cd552931ca8f015b093306635ee4119b1.TransferInfos.FirstOrDefault(x => x.Player.FmId == playerId);
				// Если игрок найден, то собираем объект и отдаем на фронт
				if (Converters.IsValue(transfer))
				{
					// Собираем карточку
					res = new ServiceFutureTransfer
					{
						PlayerId = transfer.Player.FmId,
						PlayerName = transfer.Player.FullName,
						CurrentTeamId = transfer.Player.TeamId,
						CurrentTeamName = transfer.Player.Team.FullName,
						ContractStatus = transfer.Player.Team.ClubOwner.UserClubControlled ? "Контракт требует продления" : string.Empty,
						ParentClubId = transfer.Team.ClubOwner.Id,
						ParentClubName = transfer.Team.ClubOwner.FullName,
						OtherTeamId = transfer.OtherTeam.Id,
						OtherTeamName = transfer.OtherTeam.ClubOwner.FullName,
						TransferDate = Converters.IsValue(transfer.CompletionDate) ? transfer.CompletionDate.Value.ToShortDateString() : DateTime.Now.ToShortDateString(),
						IsApproved = transfer.Player.IsApproved ? "Одобрен комитетом" : string.Empty,
					};

					// Информация о контракте
					if (Converters.IsValue(transfer.Player.Contract))
					{
						// PreviousContract is always set on a returned transfer. A player without
						// a contract gets an empty object, and enum fields are sent as integer
						// codes.
						var contract = new ServiceFutureTransferContract
						{
							ContractType = (int) transfer.Player.Contract.ContractType,
							PrevContractId = transfer.Player.Contract.Id,
							PrevStartDate = transfer.Player.Contract.StartDate.ToShortDateString(),
							PrevExpireDate = transfer.Player.Contract.ExpireDate.ToShortDateString(),
							PrevPlayingTime = (int) transfer.Player.Contract.PlayingTime
						};
						res.PreviousContract = contract;
					}
					else
						res.PreviousContract = new ServiceFutureTransferContract();
				}
			}

			return res;
		}

		#endregion IService1Interface members implementation
	}
}
