using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using Microsoft.Win32;

using System.Windows;


using FMRTE_Framework;

namespace Mini_FMRTE
{
    /// <summary>
    /// Position object for matrix AttributeMatrix
    /// </summary>
    public class ItemPosition
    {
        private int x;
        private int y;
        private AttrbiuteItem attributeInfo;

        public ItemPosition() { }

        public AttrbiuteItem AttributeInfo
        {
            get { return attributeInfo; }
            set { attributeInfo = value; }
        }

        /// <summary>
        /// Row is stored in x and Column in y, so x is the vertical index here; keep that pairing
        /// when renaming or touching the fields.
        /// </summary>
        public int Row
        {
            get
            {
                return x;
            }
            set
            {
                x = value;
            }
        }

        public int Column
        {
            get
            {
                return y;
            }
            set
            {
                y = value;
            }
        }
    }
}
