/*
 * Freezes or unfreezes a game player by id through a web service call. Each method first checks
 * the database status; if that check fails, it sets HTTP 417 on the response and returns false.
 * Otherwise it acts only during a career session and only when the checker allows editing that
 * player for the freeze feature. The player then goes to the single shared freezer.
 */
using FMRTE_Framework.Freezer;
using FMRTE_Framework.GameObjects;
using LogManagement;
using System;
using System.Linq;
using System.Net;
using System.ServiceModel;
using System.ServiceModel.Web;

namespace FMRTEService
{
         public partial class FMRTEService : IFMRTEService
{
public bool FreezePlayer(Int32 PlayerId)
{
bool result = false;
if (Firebase.fbDs.DatabaseStatus())
{
if ((int)Context.CurrentContext == (int)Context.FMRTEContext.CareerSession)
    {
        // FirstOrDefault gives null when no player has this id, and that null is passed straight
        // to the checker.
        Player pl = Context.Players.FirstOrDefault(w => w.Id == PlayerId);
        if (Checker.CanEditPlayer(pl, Settings.FreezePlayerFeature))
        {
            Freezer.GetInstance().Freeze(pl);
            result = true;
        }
    }
}
else
{
    // Only a failed database check sets a status code, so the other false results keep the default
    // response status.
    WebOperationContext context = WebOperationContext.Current;
    context.OutgoingResponse.StatusCode = HttpStatusCode.ExpectationFailed;
}
return result;
}
public bool UnfreezePlayer(Int32 PlayerId)
{
bool result = false;
if (Firebase.fbDs.DatabaseStatus())
{
if ((int)Context.CurrentContext == (int)Context.FMRTEContext.CareerSession)
    {
        Player pl = Context.Players.FirstOrDefault(w => w.Id == PlayerId);
        if (Checker.CanEditPlayer(pl, Settings.FreezePlayerFeature))
        {
            Freezer.GetInstance().Unfreeze(pl);
            result = true;
        }
    }
}
else
{
    WebOperationContext context = WebOperationContext.Current;
    context.OutgoingResponse.StatusCode = HttpStatusCode.ExpectationFailed;
}
return result;
}
        }
    }
