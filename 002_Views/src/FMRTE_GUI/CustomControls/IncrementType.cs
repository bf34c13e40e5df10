/*
 * Three ways to change a value; Increment is 0 and is the default.
 */
using System.Windows;
using System.Windows.Controls;

namespace FMRTE_GUI.CustomControls
{
    public enum IncrementType
    {
        Increment,
        Decrement,
        SetValue
    }
}
