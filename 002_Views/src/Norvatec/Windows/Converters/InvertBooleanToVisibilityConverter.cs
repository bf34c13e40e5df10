using System.Windows;
using System.Windows.Data;

namespace Norvatec.Windows.Converters
{
    public sealed partial class InvertBooleanToVisibilityConverter : IValueConverter
    {
    }
}
