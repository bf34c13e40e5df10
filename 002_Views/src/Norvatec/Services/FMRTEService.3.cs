using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.ServiceModel.Web;

using Norvatec.Framework.Freezer;
using Norvatec.Framework.GameObjects;
using Norvatec.Services.Properties;

namespace Norvatec.Services
{
	public partial class FMRTEService : IFMRTEService
	{
        /// <inheritdoc />
        public bool FreezePlayer(int PlayerId)
        {
            bool Result = false;

            if ((int) ManagerGetInstance().State() == (int) ProcessState.NewDataAvailable)
            {
                // An unsupported game version returns false with the normal status code; only a
                // missing-data state sets status 500.
                if ((int) FirmwareManager.FifaVersion(cd552931ca8f015b093306635ee4119b1) == (int) FifaVersion.Patched)
                {
	            // FirstOrDefault gives null for an unknown id, and that null still goes into the
	            // list handed to ValidPlayers.
	            Player Info = cd552931ca8f015b093306635ee4119b1.Players.FirstOrDefault(p => p.Id == PlayerId);
	            if (ValidationTools.ValidPlayers(new List<Player> { Info }))
	            {
                        Freezer.Instance().Freeze(Info);
                        Result = true;
	            }
                }
            }
            else
            {
                // The status code changes, but the body still carries false.
                var context = WebOperationContext.Current;
                context.OutgoingResponse.StatusCode = HttpStatusCode.InternalServerError;
            }

            return Result;
        }

        /// <inheritdoc />
        public bool UnfreezePlayer(int PlayerId)
        {
            bool Result = false;

            if ((int) ManagerGetInstance().State() == (int) ProcessState.NewDataAvailable)
            {
                // Same checks and responses as FreezePlayer; keep the two methods in step.
                if ((int) FirmwareManager.FifaVersion(cd552931ca8f015b093306635ee4119b1) == (int) FifaVersion.Patched)
                {
	            Player Info = cd552931ca8f015b093306635ee4119b1.Players.FirstOrDefault(p => p.Id == PlayerId);
	            if (ValidationTools.ValidPlayers(new List<Player> { Info }))
	            {
                        Freezer.Instance().UnFreeze(Info, true);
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
