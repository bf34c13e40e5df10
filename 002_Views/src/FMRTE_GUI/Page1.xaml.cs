/*
 * Adds an Unloaded handler to the Page1 page that runs no code.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;

namespace FMRTE_GUI
{
    partial class Page1 : Page
    {
    private void Page_Unloaded(object sender, RoutedEventArgs e)
    {

    }
}
}
