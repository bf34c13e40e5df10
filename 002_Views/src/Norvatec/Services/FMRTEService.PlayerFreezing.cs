/*
 * Exposes web service operations that add a player to, or remove one from, the Freezer instance
 * returned by Freezer.GetInstance(), looking the player up by ID among the loaded players. Both
 * methods act only when game data is loaded and Global.version is set, and return true only when
 * the player was found and handed to the freezer.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.ServiceModel.Web;

using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Freezer;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Offsets;

namespace FMRTEService
{
	public partial class FMRTEService : IFMRTEService
	{
        /// <inheritdoc />
        public bool FreezePlayer(int PlayerId)
        {
            bool Result = false;

            // If data isn't loaded, the else branch sets HTTP 500 and returns false; a null
            // version or unknown id also returns false but leaves the status unchanged.
            if (ObjectManager.DataLoaded == GameLoadedStatus.Loaded)
            {
                if (Global.version != null)
                {
	            // FirstOrDefault gives null for an unknown id.
	            Player Info = ObjectManager.Players.FirstOrDefault(p => p.ID == PlayerId);
	            if (Info != null)
	            {
                        Freezer.GetInstance().AddPlayer(Info);
                        Result = true;
	            }
                }
            }
            else
            {
                var context = WebOperationContext.Current;
                context.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
            }

            return Result;
        }

        /// <inheritdoc />
        public bool UnfreezePlayer(int PlayerId)
        {
            bool Result = false;

            if (ObjectManager.DataLoaded == GameLoadedStatus.Loaded)
            {
                if (Global.version != null)
                {
	            // Same lookup as FreezePlayer; an unknown id returns false without calling the
	            // freezer.
	            Player Info = ObjectManager.Players.FirstOrDefault(p => p.ID == PlayerId);
	            if (Info != null)
	            {
                        Freezer.GetInstance().RemovePlayer(Info);
                        Result = true;
	            }
                }
            }
            else
            {
                var context = WebOperationContext.Current;
                context.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
            }

            return Result;
        }
    }
}
