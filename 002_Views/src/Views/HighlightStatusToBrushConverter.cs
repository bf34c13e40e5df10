/*
 * Chooses a theme resource for a HighlightableAttributeStatus. The status picks between the Key
 * and the normal resource pair, and IsBorder picks the brush or the background member of that
 * pair. Statuses not above a table threshold, and non-status inputs, get FallbackValue.
 * ConvertBack throws.
 */
using System;
using System.Windows.Data;
using Fmrte.Mvvm.Enums;

namespace Views;

// Osztály deklaráció
internal class HighlightStatusToBrushConverter : IValueConverter {
    public HighlightStatusToBrushConverter()
    {
        // IsBorder starts as table entry 0 read as a bool, where non-zero means true. The public
        // setter lets each converter instance be configured separately.
        this.IsBorder = ArrayTable.GetInt(0) != 0;
    }

    public bool IsBorder { get; set; }

    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {    // Visszatérési érték: Object
        // Only statuses whose int is above table entry 0 get a themed result. A status equal to
        // that entry falls through to FallbackValue.
        if (value is HighlightableAttributeStatus status && (int)status > ArrayTable.GetInt(0))
        {
            // A status equal to table entry 5 uses the Key resources, and every other qualifying
            // status uses the normal or alternate pair.
            bool flag = (int)status == ArrayTable.GetInt(5);
            if (flag)
            {
                return this.IsBorder ? ThemeResources.RoleDutyKeyAlternateBrush : ThemeResources.RoleDutyKeyBackgroundColor;
            }
            return this.IsBorder ? ThemeResources.RoleDutyAlternateBrush : ThemeResources.RoleDutyNormalBackgroundColor;
        }
        return FallbackValue.Get();
    }
    // Metódus deklaráció
    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {    // Visszatérési érték: Object
        throw ExceptionFactory.Create();
    }
}
