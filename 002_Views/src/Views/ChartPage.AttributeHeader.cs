using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;

namespace Views
{
    internal partial class ChartPage
    {
        /// <summary>
        /// One row per attribute of the group, its name clickable like the other rows to plot its
        /// line, its current value beside it.
        /// </summary>
        private void SetAttributeHeader(object attributes)
        {
            gridAttributes.Children.Clear();
            if (attributes == null)
            {
                return;
            }

            foreach (PropertyInfo property in attributes.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                         .Where(p => p.CanRead && p.GetIndexParameters().Length == 0 && p.PropertyType.IsPrimitive))
            {
                var title = new Label { FontSize = 22, Background = PaletteBackground, Tag = new KeyValuePair<bool, string>(false, property.Name), Content = property.Name };
                title.MouseDown += Btn_AttributeLabelClick;
                var row = new WrapPanel();
                row.Children.Add(title);
                row.Children.Add(new Label { Background = PaletteBackground, Content = property.GetValue(attributes, null) });
                gridAttributes.Children.Add(row);
            }
        }
    }
}
