/*
 * Exposes freezing and unfreezing of one staff member by id as REST operations that pass the staff
 * object to the shared freezer singleton. Both methods use the same gates in order: an authorised
 * request, the main operation mode, then a staff entry with that id. Only when all three pass does
 * the freezer run and the method return true.
 */
using System;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.ServiceModel;
using System.ServiceModel.Web;
using FMRTE_Framework;
using FMRTE_Framework.Core.Customization;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.Transmission;
using FMRTE_Framework.Windows;
using FMRTERestAPI;
using Newtonsoft.Json;

namespace FMRTEService
{
    public partial class FMRTEService : IFMRTEService
    {
        public bool FreezeStaff(Int32 StaffId)
        {
            // Stays false unless the freezer is actually called, so a wrong mode or unknown id
            // returns false with a normal status.
            Boolean retVal = false;
            if (Authorisation.FromRestRequest())
            {
                if (HighLevelOperationModeManager.GetInstance().CurrentHighLevelOperationMode == HighLevelOperationMode.Main)
                {
                    // Takes the first staff with this id; null when none matches, which leaves
                    // retVal false.
                    Staff staff = GlobalObjectsManager.GetInstance().Staff.FirstOrDefault(s => s.Id == StaffId);
                    if (staff != null)
                    {
                        FMRTE_Framework.Freezer.Freezer.GetInstance().FreezeStaff(staff);
                        retVal = true;
                    }
                }
            }
            else
            {
                WebOperationContext context = WebOperationContext.Current;
                // Only the unauthorised path sets a status code; the caller still gets false as
                // the result.
                context.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;
            }

            return retVal;
        }

        public bool UnfreezeStaff(Int32 StaffId)
        {
            Boolean retVal = false;
            if (Authorisation.FromRestRequest())
            {
                // Outside the main mode nothing is unfrozen, and false comes back without an error
                // status.
                if (HighLevelOperationModeManager.GetInstance().CurrentHighLevelOperationMode == HighLevelOperationMode.Main)
                {
                    Staff staff = GlobalObjectsManager.GetInstance().Staff.FirstOrDefault(s => s.Id == StaffId);
                    if (staff != null)
                    {
                        FMRTE_Framework.Freezer.Freezer.GetInstance().UnfreezeStaff(staff);
                        retVal = true;
                    }
                }
            }
            else
            {
                WebOperationContext context = WebOperationContext.Current;
                context.OutgoingResponse.StatusCode = HttpStatusCode.Unauthorized;
            }

            return retVal;
        }
    }
}
