/*
 * Holds a player's offered and wanted transfer flags decoded from one status byte and encodes them
 * back. Load reads bits 1 and 2 for Offered and bits 5 and 6 for Wanted. TransferStatusToByte
 * rewrites only those four bits of a prior byte and keeps the rest. The Transfer and Loan fields
 * are not read or set by either method.
 */
namespace FMRTE_Framework.GameObjects
{
    using System;
    using System.Collections;
    using System.Text;

    internal sealed class TransferStatus
    {
        public TransfStatus Offered;
        public TransfStatus Wanted;

        /// <summary>
        /// A contract's transfer and loan status, each one of its TransfStatus values.
        /// </summary>
        public TransfStatus Transfer;
        public TransfStatus Loan;

        /// <summary>
        /// Masks OR-ing the transfer-related and loan-related TransfStatus flags into plain ints.
        /// </summary>
        internal const int TransferBits = (int)(TransfStatus.TransListed | TransfStatus.TransNone | TransfStatus.TransByRequ | TransfStatus.TransNotForSale);
        internal const int LoanBits = (int)(TransfStatus.Loan | TransfStatus.LoanNotFor);

        public static TransferStatus Load(int value)
        {
            TransferStatus status = new TransferStatus
            {
                Offered = TransfStatus.Nonstatus,
                Wanted = TransfStatus.Nonstatus
            };
            // The cast to byte keeps only the low 8 bits, and BitArray index 0 is the least
            // significant bit of the first byte. For example, 0x22 sets bits 1 and 5, giving
            // Offered and Wanted both Interested.
            BitArray array = new BitArray(BitConverter.GetBytes((short)((byte)value)));
            // Bit 1 is tested first, so a byte with both bits 1 and 2 set decodes as Interested,
            // not Listed.
            if (array[1])
                status.Offered = TransfStatus.Interested;
            else if (array[2])
                status.Offered = TransfStatus.Listed;

            if (array[5])
                status.Wanted = TransfStatus.Interested;
            else if (array[6])
                status.Wanted = TransfStatus.Listed;

            return status;
        }

        public static byte TransferStatusToByte(TransferStatus ts, byte before)
        {
            TransfStatus wanted = ts.Wanted,
                offered = ts.Offered;
            var tbytes = before;
            
            var pack = BitConverter.GetBytes(tbytes);
            var array = new BitArray(pack);
            // Both bits are cleared before one is set, so Nonstatus leaves neither set and
            // switching from Interested to Listed cannot leave both on.
            array[1] = false;
            array[2] = false;
            if (offered == TransfStatus.Interested)
                array[1] = true;
            else if (offered == TransfStatus.Listed)
                array[2] = true;
            // Example: before 0x07 with Wanted Nonstatus clears bits 5 and 6, while Offered Listed
            // clears bits 1 and 2 then sets bit 2, giving 0x05.
            array[5] = false;
            array[6] = false;
            if (wanted == TransfStatus.Interested)
                array[5] = true;
            else if (wanted == TransfStatus.Listed)
                array[6] = true;
            var dd = new byte[8];
            array.CopyTo(dd, 0);
            // The byte was widened before packing, so only the first copied byte carries the
            // status and the rest are zero.
            return dd[0];
        }

        public override string ToString()
        {
            // Produces "Offered;Wanted" from the enum names, for example "Interested;Nonstatus".
            return string.Format("{0};{1}", this.Offered.ToString(), this.Wanted.ToString());
        }
    }
}
