using System.Runtime.Serialization;
using System.ServiceModel;

namespace GarsaNia.InishTechServiceReference
{
    /// <summary>
    /// Contract of the licence activation web service that ActivationWSClient talks to.
    /// </summary>
    [ServiceContract]
    internal interface IActivationWS
    {
        [OperationContract]
        void ImportTypes(ActivationError enErr1);

        /// <summary>
        /// Sends a registration request and returns the activated licence.
        /// </summary>
        [OperationContract]
        [FaultContract(typeof(ActivationError))]
        byte[] ActivateLicense(byte[] licenseRequest, string note);
    }

    /// <summary>
    /// Fault detail the activation service returns when it does not activate a licence.
    /// </summary>
    [DataContract]
    internal enum ActivationError
    {
        [EnumMember]
        Refused
    }
}
