using FMRTE_Framework.GameObjects;
using Xunit;

namespace FMRTE.Tests.GameObjects
{
    public class TransferStatusTests
    {
        [Fact]
        public void OfferedAndWantedComeFromTheirBitsAndKeepTheOthers()
        {
            TransferStatus status = TransferStatus.Load(0x24);
            Assert.Equal(TransfStatus.Listed, status.Offered);
            Assert.Equal(TransfStatus.Interested, status.Wanted);

            // Bit 1 wins over bit 2 when both are set.
            Assert.Equal(TransfStatus.Interested, TransferStatus.Load(0x06).Offered);

            status.Offered = TransfStatus.Interested;
            status.Wanted = TransfStatus.Nonstatus;
            Assert.Equal(0x9B, TransferStatus.TransferStatusToByte(status, 0xFF));
        }
    }
}
