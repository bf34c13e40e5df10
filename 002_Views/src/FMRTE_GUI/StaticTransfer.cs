/*
 * Holds a TransferInfo together with a TransferDate in one object, exposed through plain
 * read-write properties.
 */
using FMRTE_Framework.GameObjects;

namespace FMRTE_GUI
{
    class StaticTransfer
    {
        private TransferInfo info;
        private TransferDate date;

        internal FMRTE_Framework.GameObjects.TransferInfo Info
        {
            get { return info; }
            set { info = value; }
        }
        internal FMRTE_Framework.GameObjects.TransferDate Date
        {
            get { return date; }
            set { date = value; }
        }
    }
}
