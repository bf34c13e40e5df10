namespace Norvatec.Services
{
    public partial class NORVATECService : IFMRTEService
    {
    }
}
