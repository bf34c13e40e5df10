namespace FMRTEService
{
    public partial class FMRTEService : IFMRTEService
    {
    }
}
