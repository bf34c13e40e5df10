/*
 * Plain holder that ties an AttrbiuteItem to a row and column, so a grid cell can be matched to
 * the attribute it shows; none of its properties check or change the values they store.
 */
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
        private int row;
        private int column;
        private AttrbiuteItem attributeInfo;

        /// <summary>
        /// With this constructor, Row and Column start at zero and AttributeInfo at null until they
        /// are set.
        /// </summary>
        public ItemPosition() { }

        public AttrbiuteItem AttributeInfo
        {
            get { return attributeInfo; }
            set { attributeInfo = value; }
        }

        public int Row
        {
            get
            {
                return row;
            }
            set
            {
                row = value;
            }
        }

        public int Column
        {
            get
            {
                return column;
            }
            set
            {
                column = value;
            }
        }
    }
}
