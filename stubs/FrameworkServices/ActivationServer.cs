// STAND-IN, not the project's code: the licence activation server (the web service behind
// IActivationWS) can't be had. This stand-in refuses every activation, whatever the request.
using System.ServiceModel;

namespace GarsaNia.InishTechServiceReference
{
    internal class ActivationServer : IActivationWS
    {
        public void ImportTypes(ActivationError enErr1)
        {
        }

        public byte[] ActivateLicense(byte[] licenseRequest, string note)
        {
            throw new FaultException<ActivationError>(ActivationError.Refused, "The activation server refused the licence.");
        }
    }
}
