namespace GarsaNia.InishTechServiceReference
{
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class ActivationWSClient : System.ServiceModel.ClientBase<IActivationWS>, IActivationWS
    {

        public void ImportTypes(ActivationError enErr1)
        {
            base.Channel.ImportTypes(enErr1);
        }

        public byte[] ActivateLicense(byte[] licenseRequest, string note)
        {
            return base.Channel.ActivateLicense(licenseRequest, note);
        }
    }
}
