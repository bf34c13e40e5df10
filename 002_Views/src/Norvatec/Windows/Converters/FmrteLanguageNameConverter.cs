using System.Windows.Data;

namespace Norvatec.Windows.Converters
{
    public partial class FmrteLanguageNameConverter : IValueConverter
    {
    }
}
