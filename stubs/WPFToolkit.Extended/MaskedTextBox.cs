// Stand-in for the Extended WPF Toolkit's masked text box (not served by any registry). The editor sets no mask
// and reads Text, so a plain text box does the work.
using System.Windows.Controls;

namespace Microsoft.Windows.Controls
{
    public class MaskedTextBox : TextBox
    {
    }
}
