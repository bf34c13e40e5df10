using System.Linq;
using FMRTE_Framework.DataManagment;
using FMRTE_Framework.Freezer;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Offsets;
using System.ServiceModel;
using System.ServiceModel.Web;
using System.Net;

namespace FMRTEService
{
    public partial class FMRTEService : IFMRTEService
    {
        /// <summary>
        /// Returns true only when a game is loaded, its version is known and a staff member with
        /// this id exists; otherwise false.
        /// </summary>
        public bool FreezeStaff(int StaffId)
        {
            bool result = false;
            if (ObjectManager.DataLoaded == GameLoadedStatus.Loaded)
            {
                if (Global.version != null)
                {
                    Staff currentStaff = ObjectManager.NonPlayingStaff.FirstOrDefault(s => s.ID == StaffId);
                    // Null means no staff matched the id, so nothing is frozen.
                    if (currentStaff != null)
                    {
                        Freezer.GetInstance().AddStaff(currentStaff);
                        result = true;
                    }
                }
            }
            else
            {
                // Only the no-game case sets 404. An unknown version or an unknown id still
                // returns false with the default status.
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
            if (ObjectManager.DataLoaded == GameLoadedStatus.Loaded)
            {
                if (Global.version != null)
                {
                    Staff currentStaff = ObjectManager.NonPlayingStaff.FirstOrDefault(s => s.ID == StaffId);
                    if (currentStaff != null)
                    {
                        Freezer.GetInstance().RemoveStaff(currentStaff);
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
