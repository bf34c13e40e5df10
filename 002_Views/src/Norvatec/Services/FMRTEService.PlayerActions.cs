using FMRTE_Framework.DataManagment;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Offsets;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Web;

namespace FMRTEService
{
	/// <summary>
	/// FMRTEService - реализация всех методов сервиса
	/// </summary>
	public partial class FMRTEService : IFMRTEService
	{
		#region IFMRTEService members implementation

		/// <summary>
		/// Returns true once the inspire preset is sent for the player with this id. Returns
		/// false when the game data is not loaded, the id is not positive or no player matches.
		/// When no game is attached, it also answers with HTTP 503.
		/// </summary>
		public bool InspirePlayer(int playerId)
		{
			var res = false;

			// Проверяем, что игра находится в рабочем состоянии
			if (ProcessManager.FMProcess != null)
			{
				if (ObjectManager.DataLoaded == GameLoadedStatus.Loaded && playerId > 0)
				{
					// Ищем игрока по ID на стороне FM (его уже может и не быть)
					var player = ObjectManager.Players.FirstOrDefault(x => x.ID == playerId);
					// Если игрок найден, то вдохновляем
					if (player != null)
					{
						PerformPreset(TeamInspirePreset, new List<Player> {player});

						res = true;
					}
				}
			}
			else
			{
				// The 503 lets the front end tell "no game" apart from a plain false, which means
				// the player was not found.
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
			if (ProcessManager.FMProcess != null)
			{
				if (ObjectManager.DataLoaded == GameLoadedStatus.Loaded && playerId > 0)
				{
					// Ищем игрока по ID на стороне FM (его уже может и не быть)
					var player = ObjectManager.Players.FirstOrDefault(x => x.ID == playerId);
					// Если игрок найден, то снимаем дисквалификации
					if (player != null)
					{
						PerformPreset(TeamRemoveBansPreset, new List<Player> {player});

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
		/// Returns null unless the game data is loaded, the id is positive and the player has a
		/// retirement entry. A missing nation, team or division becomes an empty string.
		/// </summary>
		public ServiceRetirement GetPlayerRetirement(int playerId)
		{
			ServiceRetirement res = null;

			// Проверяем, что данные игры загружены
			if (ObjectManager.DataLoaded == GameLoadedStatus.Loaded && playerId > 0)
			{
				// Ищем игрока по ID на стороне FM 
				var retire = ObjectManager.Retirements.FirstOrDefault(x => x.Person != null && x.Person.ID == playerId);
				// Если игрок найден, то собираем объект и отдаем на фронт
				if (retire != null)
				{
					// Собираем карточку
					res = new ServiceRetirement
					{
						PlayerId = retire.Person.ID,
						PlayerName = retire.Person.DisplayedName,
						Positions = retire.Person is Player ? ((Player)retire.Person).Positions.PositionsDesc : string.Empty,
						Nation = retire.Person.Nation != null ? retire.Person.Nation.Name : string.Empty,
						Division = retire.Person.Contract != null && retire.Person.Contract.Team != null
							? retire.Person.Contract.Team.League != null ? retire.Person.Contract.Team.League.Name : string.Empty
							: string.Empty,
						AnnouncedDate = retire.StartDate.ToShortDateString(),
						RetireDate = retire.Date.ToShortDateString(),
					};
				}
			}

			return res;
		}

		/// <summary>
		/// Returns null unless the game data is loaded, the id is positive and a transfer entry
		/// exists for the player. Only the first matching entry is used. With no transfer date,
		/// the transfer date falls back to today.
		/// </summary>
		public ServiceFutureTransfer GetPlayerTransfer(int playerId)
		{
			ServiceFutureTransfer res = null;

			// Проверяем, что данные игры загружены
			if (ObjectManager.DataLoaded == GameLoadedStatus.Loaded && playerId > 0)
			{
				// Ищем трансфер игрока
				var transfer = ObjectManager.TransfInfo.FirstOrDefault(x => x.Player.ID == playerId);
				var date = transfer == null ? null : ObjectManager.TransferDates.Find(d => d.Player.MemoryAddress == transfer.Player.MemoryAddress);
				// Если игрок найден, то собираем объект и отдаем на фронт
				if (transfer != null)
				{
					// Собираем карточку
					res = new ServiceFutureTransfer
					{
						PlayerId = transfer.Player.ID,
						PlayerName = transfer.Player.DisplayedName,
						CurrentTeamId = transfer.Player.Contract.Team.ID,
						CurrentTeamName = transfer.Player.Contract.Club.Name,
						ContractStatus = ObjectManager.Gamers.Exists(g => g.Contract != null && g.Contract.Club != null && g.Contract.Club.ID == transfer.Player.Contract.Club.ID) ? "Контракт требует продления" : string.Empty,
						ParentClubId = transfer.BuyerTeam.Club.ID,
						ParentClubName = transfer.BuyerTeam.Club.Name,
						OtherTeamId = transfer.SellerTeam.ID,
						OtherTeamName = transfer.SellerTeam.Club.Name,
						TransferDate = date != null ? date.Date.ToShortDateString() : DateTime.Now.ToShortDateString(),
						IsApproved = transfer.Status == TransferStage.CONTRACT_ACCEPTED ? "Одобрен комитетом" : string.Empty,
					};

					// Информация о контракте
					if (transfer.Player.Contract != null)
					{
						// PreviousContract is always set on a returned transfer. A player without
						// a contract gets an empty object, and enum fields are sent as integer
						// codes.
						var contract = new ServiceFutureTransferContract
						{
							ContractType = (int) transfer.Player.Contract.JobType,
							PrevStartDate = transfer.Player.Contract.ContractStarted.ToShortDateString(),
							PrevExpireDate = transfer.Player.Contract.ContractExpiryDate.ToShortDateString()
						};
						res.PreviousContract = contract;
					}
					else
						res.PreviousContract = new ServiceFutureTransferContract();
				}
			}

			return res;
		}

		#endregion IFMRTEService members implementation
	}
}
