// Stand-in for the Extended WPF Toolkit's masked text box under its newer namespace (not served by any registry),
// which the newer editor's message page names. It sets no mask, so a plain text box does the work.
using System.Windows.Controls;

namespace Xceed.Wpf.Toolkit
{
    public class MaskedTextBox : TextBox
    {
    }
}
