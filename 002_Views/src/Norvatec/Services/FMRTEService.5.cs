using System.Linq;
using Fmrte.Core.Database;
using Norvatec.Framework.Freezer;
using Norvatec.Framework.GameObjects;
using Norvatec.Framework.Utils;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Net;
using Fmrte.Utility;
using Norvatec.Framework.DATs;

namespace Norvatec.Services
{
    public partial class FMRTEService : IFMRTEService
    {
        /// <summary>
        /// Returns true only when a game is loaded, its world is DOWNLOADED and a staff member with
        /// this id exists; otherwise false.
        /// </summary>
        public bool FreezeStaff(int StaffId)
        {
            bool result = false;
            if (FmObjectInspector.GetInspector().IsGameLoaded)
            {
                if (((World)cd552931ca8f015b093306635ee4119b1).State == EnumWorldState.DOWNLOADED)
                {
                    Staff currentStaff = ((World)cd552931ca8f015b093306635ee4119b1).Staffs.FirstOrDefault(s => s.StaffId == StaffId)
                        .Verify(DbReturn.FOUND);
                    // Null means no staff matched the id, so nothing is frozen.
                    if (currentStaff != null)
                    {
                        Freezer.GetFreezer().FreezePerson(currentStaff);
                        result = true;
                    }
                }
            }
            else
            {
                // Only the no-game case sets 404. A world not yet downloaded or an unknown id
                // still returns false with the default status.
                WebOperationContext current = WebOperationContext.Current;
                current.OutgoingResponse.StatusCode = HttpStatusCode.NotFound;
            }
            return result;
        }

        /// <summary>
        /// Same false and 404 rules as FreezeStaff.
        /// </summary>
        public bool UnfreezeStaff(int StaffId)
        {
            bool result = false;
            if (FmObjectInspector.GetInspector().IsGameLoaded)
            {
                if (((World)cd552931ca8f015b093306635ee4119b1).State == EnumWorldState.DOWNLOADED)
                {
                    Staff currentStaff = ((World)cd552931ca8f015b093306635ee4119b1).Staffs.FirstOrDefault(s => s.StaffId == StaffId)
                        .Verify(DbReturn.FOUND);
                    if (currentStaff != null)
                    {
                        Freezer.GetFreezer().UnfreezePerson(currentStaff, false);
                        result = true;
                    }
                }
            }
            else
            {
                WebOperationContext current = WebOperationContext.Current;
                current.OutgoingResponse.StatusCode = HttpStatusCode.NotFound;
            }
            return result;
        }
    }
}
