/*
 * Static helpers for the WPF pages: they sort list views when a column header is clicked, walk a
 * visual tree to recolour, commit or clear bound inputs, validate numeric keystrokes, save or
 * extend shortlist files through file dialogs, run a context-menu command on each selected game
 * object, and use reflection to build property lists, paths and localized headers. Common keeps no
 * state of its own, so callers of the header-click handler store the last header and direction it
 * returns and pass them back on the next click. The reflection helpers share one type filter, one
 * visibility rule and one naming rule.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Dynamic;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Microsoft.Win32;
using FMRTE_Framework.GameObjects;
using FMRTE_Framework.ActionsCenter;
using FMRTE_Framework.Scouting;
using FMRTE_GUI;
using FMRTE_GUI.Core.WPFListView;
using FMRTE_GUI.Pages;

namespace FMRTE_Framework.Converters
{
    public class Common
    {
        /// <summary>
        /// The symbol of the currency the settings show amounts in.
        /// </summary>
        public static string GetCurrentCurrencySymb(bool isWage = false)
        {
            // isWage is passed through unchanged, so wage and non-wage amounts can use different
            // symbols only if the currency converter treats them differently.
            return CurrencyConverter.GetCurrentCurrencySymb(isWage);
        }

        /// <summary>
        /// Sorts by rebuilding ItemsSource as a System.Linq.Dynamic query ordered by the named
        /// property, so sortBy must be a public property path on the items. For example, "Age" with
        /// Descending becomes OrderBy("Age desc").
        /// </summary>
        public static void SortPlayer(string sortBy, ListSortDirection direction, ListView list)
        {
            try
            {
                // The Position column's own value does not order correctly, so it is redirected to
                // the SortablePosition property. Personality is drawn from a cell template and has
                // no property, so the list is left as it is.
                if (sortBy.Equals("Position"))
                {
                    sortBy = "SortablePosition";
                }
                else if (sortBy.Equals("Personality"))
                {
                    // As this column is based on calculations - we cant sort it
                    return;
                }

                if (sortBy != string.Empty) // currently we only support sorting on properties
                {
                    // Assigning the ordered query replaces the previous source. Each sort
                    // therefore orders whatever the list currently shows rather than touching a
                    // collection view.
                    if (direction == ListSortDirection.Ascending)
                        list.ItemsSource = list.ItemsSource.AsQueryable().OrderBy(sortBy);
                    else
                        list.ItemsSource = list.ItemsSource.AsQueryable().OrderBy(sortBy + " desc");
                }
            }
            catch (Exception ex)
            {
                // A bad property name surfaces here as a parse or member error from Dynamic LINQ.
                // It is shown to the user and the list keeps its old order.
                MessageBox.Show(ex.Message + Environment.NewLine + ex.Source);
            }
        }

        /// <summary>
        /// Sorts through the list's default collection view. Plain properties get a single
        /// SortDescription, replacing any earlier one. Position and Personality go to the custom
        /// comparer attached to the list.
        /// </summary>
        private static void SortPlayer_OLD(string sortBy, ListSortDirection direction, ListView list)
        {
            try
            {
                if (sortBy != string.Empty
                    && !sortBy.Equals("Position", StringComparison.InvariantCultureIgnoreCase)
                    && !sortBy.Equals("Personality", StringComparison.InvariantCultureIgnoreCase)) // currently we only support sorting on properties
                {

                    // The default view is shared by every control bound to the same source, so
                    // this sort shows everywhere that source is displayed.
                    ICollectionView dataView = CollectionViewSource.GetDefaultView(list.ItemsSource);

                    // Clearing first keeps exactly one sort key, so a new column replaces the
                    // previous ordering instead of becoming a secondary key.
                    dataView.SortDescriptions.Clear();
                    SortDescription sd = new SortDescription(sortBy, direction);
                    dataView.SortDescriptions.Add(sd);
                    dataView.Refresh();
                }
                else if (sortBy.Equals("Position", StringComparison.InvariantCultureIgnoreCase)
                    || sortBy.Equals("Personality", StringComparison.InvariantCultureIgnoreCase))
                {
                    // As some of these columns are based on calculations - we have to apply custom sorting                
                    // gets our view so we can sort for it, since we have bound to use CompareTo and ListCollectionView
                    // is our only way of doing it
                    ListCollectionView lview = (ListCollectionView)CollectionViewSource.GetDefaultView(list.ItemsSource);

                    // gets the custom sorter
                    ListViewCustomComparer custom
                        = (ListViewCustomComparer)ListViewSorter.GetCustomSorter(list);


                    // When no custom sorter is attached to the list, the click does nothing.
                    if (custom != null)
                    {
                        // define variables for sorting
                        custom.AddSort(sortBy, direction);

                        // set the sorter
                        lview.CustomSort = custom;

                        // refreshes the list and the sorting occurs
                        list.Items.Refresh();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + Environment.NewLine + ex.Source);
            }
        }

        /// <summary>
        /// The handler is static, so the caller passes in the last clicked header and direction and
        /// stores the two out values for the next click. Clicking the same header twice flips the
        /// direction, and any other header starts Ascending.
        /// </summary>
        public static void GridViewColumnHeaderClickedHandler(object sender, RoutedEventArgs e, GridViewColumnHeader _lastHeaderClicked, ListSortDirection _lastDirection, ListView list1, out GridViewColumnHeader _lastHeaderClickedOut, out ListSortDirection _lastDirectionOut)
        {
            // The outs are set first because every early return leaves them like this: null
            // header, Ascending. A click that cannot be sorted therefore resets the caller's
            // memory.
            _lastHeaderClickedOut = null;
            _lastDirectionOut = ListSortDirection.Ascending;
            // OriginalSource is the header itself only when the header was clicked. Clicks on
            // padding or on the header row outside a column give null and are ignored.
            GridViewColumnHeader headerClicked = e.OriginalSource as GridViewColumnHeader;
            GridView gView = ((ListView)sender).View as GridView;
            ListSortDirection direction;
            if (headerClicked == null || headerClicked.Column == null)
            {
                return;
            }
            else
            {
                if (headerClicked == _lastHeaderClicked)
                {
                    if (_lastDirection == ListSortDirection.Ascending)
                        direction = ListSortDirection.Descending;
                    else
                        direction = ListSortDirection.Ascending;
                }
                else
                {
                    direction = ListSortDirection.Ascending;
                }
                String bindingPath = String.Empty;
                // Columns are matched by the text of their header, not by reference. Two columns
                // whose headers print the same text resolve to the first one that has a
                // DisplayMemberBinding.
                for (int i = 0; i < gView.Columns.Count; i++)
                {
                    if (gView.Columns[i].Header.ToString() == headerClicked.Column.Header.ToString()
                        && gView.Columns[i].DisplayMemberBinding != null)
                    {
                        // gets the source if it is a binding, useful for keeping all the 
                        // players betwen the nations. 
                        bindingPath = ((gView.Columns[i].DisplayMemberBinding as Binding)).Path.Path;
                        break;
                    }
                }

                // Columns drawn through a cell template have no binding path. Only the
                // PlayerAttributesCellTemplate one is sortable, under the name "Personality".
                // Because SortPlayer returns for that name, the order stays the same even though
                // the arrow below still changes.
                if (bindingPath == String.Empty)
                {
                    // special case for the special column style
                    if (headerClicked.Column.CellTemplate == Application.Current.TryFindResource("PlayerAttributesCellTemplate"))
                    {
                        bindingPath = "Personality";
                    }
                    else
                    {
                        return;
                    }
                }

                // The header arrow is updated after sorting, so it shows the new direction even if
                // SortPlayer failed and showed its message box.
                SortPlayer(bindingPath, direction, list1);
                


                #region Added to update the header with a dynamic template, which also gives the sense

                string header = String.Empty;
                switch (direction)
                {
                    case ListSortDirection.Ascending:
                        header = "HeaderTemplateArrowUp";
                        break;
                    case ListSortDirection.Descending:
                        header = "HeaderTemplateArrowDown";
                        break;
                }

                // The arrow templates are looked up from the list upward through the resource
                // tree. If none is found, the header keeps its current template.
                DataTemplate template = list1.TryFindResource(header) as DataTemplate;
                if (template != null)
                {
                    headerClicked.Column.HeaderTemplate = template;
                }
                #endregion
                _lastHeaderClickedOut = headerClicked;
                _lastDirectionOut = direction;
            }
        }

        /// <summary>
        /// Moves the item at OldStartingIndex to NewStartingIndex and shifts the items between them
        /// by one place. For example, [A,B,C,D] moving 0 to 2 gives [B,C,A,D], and moving 3 to 1
        /// gives [A,D,B,C]. Both indexes must be inside the list.
        /// </summary>
        public static void sortColumns(List<string> list, int OldStartingIndex, int NewStartingIndex)
        {

            string temp = list[OldStartingIndex];
            if (OldStartingIndex < NewStartingIndex)
            {
                // Moving forward: each later item is copied one slot down, and then the saved item
                // fills the freed slot at the target.
                for (int i = OldStartingIndex; i < NewStartingIndex; i++)
                {
                    list[i] = list[i + 1];
                }
                list[NewStartingIndex] = temp;
            }
            else
            {
                // Moving backward: items are copied one slot up, from the old position toward the
                // target.
                for (int i = OldStartingIndex; i > NewStartingIndex; i--)
                {
                    list[i] = list[i - 1];
                }
                list[NewStartingIndex] = temp;
            }
        }

        /// <summary>
        /// Visits children before the node itself, so every nested TextBox tagged "ColorIt" gets
        /// recoloured.
        /// </summary>
        public static void updateColors(int depth, DependencyObject obj)
        {
            // A GroupBox's content is also visited directly. A TextBox reachable both ways is
            // recoloured twice, which gives the same result.
            if (obj is GroupBox)
            {
                updateColors(depth + 1, (DependencyObject)((GroupBox)obj).Content);
            }
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                updateColors(depth + 1, VisualTreeHelper.GetChild(obj, i));
            }

            if (obj is TextBox)
            {
                object t = ((TextBox)obj).Tag;
                if (t != null && t.Equals("ColorIt"))
                {
                    updateColor((TextBox)obj);
                }
            }
        }

        /// <summary>
        /// Maps an integer in the box to a brush band: up to 5 is low, 6–10 normal, 11–15 good and
        /// 16–20 excellent. Negative numbers count as low. Text that is not an integer, or a value
        /// above 20, leaves the colour unchanged.
        /// </summary>
        public static void updateColor(TextBox textBox)
        {
            int i;
            if (Int32.TryParse(textBox.Text, out i))
            {
                // A null brush makes that band fall through to the next one. For example, 3 with
                // no low brush gets the normal brush, because 3 <= 10.
                if (i <= 5 && mainFrm.ProfileColors_low_attribute != null)
                {
                    textBox.Foreground = mainFrm.ProfileColors_low_attribute;
                }
                else if (i <= 10 && mainFrm.ProfileColors_normal_attribute != null)
                {
                    textBox.Foreground = mainFrm.ProfileColors_normal_attribute;
                }
                else if (i <= 15 && mainFrm.ProfileColors_good_attribute != null)
                {
                    textBox.Foreground = mainFrm.ProfileColors_good_attribute;
                }
                else if (i <= 20 && mainFrm.ProfileColors_excellent_attribute != null)
                {
                    textBox.Foreground = mainFrm.ProfileColors_excellent_attribute;
                }
            }
        }

        /// <summary>
        /// Clipboard access can throw while another process holds the clipboard. The error is shown
        /// and logged instead of being passed to the caller.
        /// </summary>
        public static void setClipboardText(String data)
        {
            try
            {
                Clipboard.SetText(data);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to set on the clipboard! Reason: " + ex.Message,
                    "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                mainFrm.createErrorLog(ex);
            }
        }

        /// <summary>
        /// txt is used as a regular-expression pattern, not as literal text. "Jo.n" matches "John",
        /// and a malformed pattern throws from Regex.IsMatch.
        /// </summary>
        public static bool NamesComparer(string txt1, string txt)
        {
            return Regex.IsMatch(txt1, txt, RegexOptions.IgnoreCase) ? true : false;
        }

        /// <summary>
        /// Returns the names of the public instance properties, in the order reflection reports
        /// them.
        /// </summary>
        public static String[] GetClassProps(Type t)
        {
            PropertyInfo[] arrayProp = t.GetProperties();

            String[] arrayString = new String[arrayProp.Length];
            int count = 0;

            foreach (PropertyInfo pi in t.GetProperties())
            {
                arrayString[count] = pi.Name;
                count++;
            }

            return arrayString;
        }

        /// <summary>
        /// Accepts a keystroke that is exactly one of the current culture's separators or symbols,
        /// such as "," or "%". Any other text is accepted only if every character is a digit, so
        /// "1,5" is rejected as a whole string.
        /// </summary>
        public static bool AreAllValidNumericChars(string str)
        {
            // restrict the delimiters in the consideration
            if ((str == NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator) ||
                (str == NumberFormatInfo.CurrentInfo.CurrencyGroupSeparator) ||
                (str == NumberFormatInfo.CurrentInfo.CurrencySymbol) ||
                (str == NumberFormatInfo.CurrentInfo.NegativeSign) ||
                (str == NumberFormatInfo.CurrentInfo.NegativeInfinitySymbol) ||
                (str == NumberFormatInfo.CurrentInfo.NumberDecimalSeparator) ||
                (str == NumberFormatInfo.CurrentInfo.NumberGroupSeparator) ||
                (str == NumberFormatInfo.CurrentInfo.PercentDecimalSeparator) ||
                (str == NumberFormatInfo.CurrentInfo.PercentGroupSeparator) ||
                (str == NumberFormatInfo.CurrentInfo.PercentSymbol) ||
                (str == NumberFormatInfo.CurrentInfo.PerMilleSymbol) ||
                (str == NumberFormatInfo.CurrentInfo.PositiveInfinitySymbol) ||
                (str == NumberFormatInfo.CurrentInfo.PositiveSign))
            {
                return true;
            }

            // ret is combined with &= over every character, so a single non-digit makes the result
            // false. A string with no characters leaves it true.
            bool ret = true;

            int Count = str.Length;
            for (int i = 0; i < Count; i++)
            {
                char c = str[i];
                ret &= (Char.IsDigit(c));
            }
            return ret;
        }

        /// <summary>
        /// A lone sign is accepted only when it is typed at position 0. "-" at pos 0 returns true,
        /// "-" at pos 3 returns false, and "-5" returns false because '-' is not a digit.
        /// </summary>
        public static bool PositiveAndNegativeNumbersValidator(String newStr, int pos)
        {
            if ((newStr == NumberFormatInfo.CurrentInfo.NegativeSign ||
                newStr == NumberFormatInfo.CurrentInfo.PositiveSign) && pos == 0)
            {
                return true;
            }

            bool ret = true;

            int Count = newStr.Length;
            for (int i = 0; i < Count; i++)
            {
                char c = newStr[i];
                ret &= (Char.IsDigit(c));
            }
            return ret;
        }

        /// <summary>
        /// Same digit test without any allowance for signs or separators.
        /// </summary>
        public static bool PositiveOnlyNumbersValidator(String newStr)
        {
            bool ret = true;

            int Count = newStr.Length;
            for (int i = 0; i < Count; i++)
            {
                char c = newStr[i];
                ret &= (Char.IsDigit(c));
            }
            return ret;
        }

        /// <summary>
        /// Turns formatted currency text into an int. The value is negative only when the first
        /// character is '-'; all other non-digits are removed. For example, "-€1,250" becomes
        /// "1250" and then -1250. txt must have at least one character because txt[0] is read.
        /// </summary>
        public static int normalizeCurrencyField(String txt)
        {
            int result = 0;
            bool negative = false;

            if (txt[0] == '-')
            {
                negative = true;
            }

            for (int i = 0; i < txt.Length; i++)
            {
                if (!Char.IsDigit(txt[i]))
                {
                    // Removing a character shifts the rest left, so i is stepped back to check the
                    // character that moved into this slot.
                    txt = txt.Remove(i, 1);
                    i--;
                }
            }

            // If TryParse fails, because no digits remain or the number exceeds Int32 range,
            // result stays 0.
            Int32.TryParse(txt, out result);

            if (negative)
            {
                result *= -1;
            }

            return result;
        }

        /// <summary>
        /// Pushes the current values of every bound TextBox.Text, DatePicker.SelectedDate and
        /// ComboBox.SelectedValue in the tree to their sources. This is needed for bindings that do
        /// not update the source on every change. Each recursive call has its own try, so a failure
        /// in one control is reported and its siblings are still saved.
        /// </summary>
        public static void SaveFields(int depth, DependencyObject obj)
        {
            try
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
                {
                    SaveFields(depth + 1, VisualTreeHelper.GetChild(obj, i));
                }

                if (obj is TextBox)
                {
                    BindingExpression myBindingExpression = ((TextBox)obj).GetBindingExpression(TextBox.TextProperty);
                    if (myBindingExpression != null)
                    {
                        myBindingExpression.UpdateSource();
                    }
                }
                else
                {
                    if (obj is DatePicker)
                    {
                        BindingExpression myBindingExpression = ((DatePicker)obj).GetBindingExpression(DatePicker.SelectedDateProperty);
                        if (myBindingExpression != null)
                        {
                            myBindingExpression.UpdateSource();
                        }
                    }
                    else
                    {
                        if (obj is ComboBox)
                        {
                            BindingExpression myBindingExpression = ((ComboBox)obj).GetBindingExpression(ComboBox.SelectedValueProperty);
                            if (myBindingExpression != null)
                            {
                                myBindingExpression.UpdateSource();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to update!",
                    "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                mainFrm.createErrorLog(ex);
            }
        }

        /// <summary>
        /// Removes the Text and SelectedDate bindings from every TextBox and DatePicker in the
        /// tree, children first. ComboBox bindings are kept. Afterwards, editing these controls no
        /// longer writes to the bound objects.
        /// </summary>
        public static void clearBindings(int depth, DependencyObject obj)
        {
            try
            {
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
                {
                    clearBindings(depth + 1, VisualTreeHelper.GetChild(obj, i));
                }

                if (obj is TextBox)
                {
                    BindingOperations.ClearBinding((TextBox)obj, TextBox.TextProperty);
                }
                else
                {
                    if (obj is DatePicker)
                    {
                        BindingOperations.ClearBinding((DatePicker)obj, DatePicker.SelectedDateProperty);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show("Failed to update!",
                    "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                mainFrm.createErrorLog(ex);
            }
        }

        /// <summary>
        /// Asks for a new .sl file and writes the selected Player items to it. The shortlist name
        /// is the file name with ".sl" removed, so "Targets.sl" is named "Targets". Returns the
        /// chosen path, or an empty string if the dialog was cancelled.
        /// </summary>
        public static String MenuAddToNewShortlist_Click(ListView listPlayers)
        {
            // Configure open file dialog box
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.FileName = string.Empty;
            dlg.DefaultExt = ".sl"; // Default file extension
            dlg.Filter = mainFrm.getString("fileTypeShortList") + " (.sl)|*.sl"; // Filter files by extension

            // Show open file dialog box
            Nullable<bool> result = dlg.ShowDialog();

            // Process open file dialog box results
            if (result == true)
            {
                if (listPlayers.SelectedItems != null)
                {
                    // OfType drops selected items that are not players, so a mixed selection saves
                    // only its players.
                    List<Player> list = listPlayers.SelectedItems.OfType<Player>().ToList();
                    shortlists.saveShortlist(dlg.FileName, dlg.SafeFileName.Replace(".sl", string.Empty), list);

                    return dlg.FileName;
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// ListBox variant of the same save; the behaviour is identical.
        /// </summary>
        public static String MenuAddToNewShortlist_Click(ListBox listPlayers)
        {
            // Configure open file dialog box
            Microsoft.Win32.SaveFileDialog dlg = new Microsoft.Win32.SaveFileDialog();
            dlg.FileName = string.Empty;
            dlg.DefaultExt = ".sl"; // Default file extension
            dlg.Filter = mainFrm.getString("fileTypeShortList") + " (.sl)|*.sl"; // Filter files by extension

            // Show open file dialog box
            Nullable<bool> result = dlg.ShowDialog();

            // Process open file dialog box results
            if (result == true)
            {
                if (listPlayers.SelectedItems != null)
                {
                    List<Player> list = listPlayers.SelectedItems.OfType<Player>().ToList();
                    shortlists.saveShortlist(dlg.FileName, dlg.SafeFileName.Replace(".sl", string.Empty), list);

                    return dlg.FileName;
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Lets the user pick an existing .sl file and appends the selected players to it through
        /// addPlayersToShortList. Returns the path, or an empty string if the dialog was cancelled.
        /// </summary>
        public static String MenuAddToExistingShortlist_Click(ListView listPlayers)
        {
            String filename = string.Empty;
            // Configure open file dialog box
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.FileName = string.Empty;
            dlg.DefaultExt = ".sl"; // Default file extension
            dlg.Filter = mainFrm.getString("fileTypeShortList") + " (.sl)|*.sl"; // Filter files by extension

            // Show open file dialog box
            Nullable<bool> result = dlg.ShowDialog();

            // Process open file dialog box results
            if (result == true)
            {
                if (listPlayers.SelectedItems != null)
                {
                    filename = dlg.FileName;
                    List<Player> list = listPlayers.SelectedItems.OfType<Player>().ToList();

                    shortlists.addPlayersToShortList(filename, list);
                    return filename;
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// ListBox variant of adding to an existing shortlist.
        /// </summary>
        public static String MenuAddToExistingShortlist_Click(ListBox listPlayers)
        {
            String filename = string.Empty;
            // Configure open file dialog box
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.FileName = string.Empty;
            dlg.DefaultExt = ".sl"; // Default file extension
            dlg.Filter = mainFrm.getString("fileTypeShortList") + " (.sl)|*.sl"; // Filter files by extension

            // Show open file dialog box
            Nullable<bool> result = dlg.ShowDialog();

            // Process open file dialog box results
            if (result == true)
            {
                if (listPlayers.SelectedItems != null)
                {
                    filename = dlg.FileName;
                    List<Player> list = listPlayers.SelectedItems.OfType<Player>().ToList();

                    shortlists.addPlayersToShortList(filename, list);
                    return filename;
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// The command name comes from the Tag of the clicked MenuItem, so e.Source must be a
        /// MenuItem whose Tag is a string. Each selected Staff is passed by memory address, and
        /// each result text becomes one line of the returned message.
        /// </summary>
        public static String MenuStaffApplyCommand(ListBox listPlayers, RoutedEventArgs e)
        {
            if (listPlayers.SelectedItems != null)
            {
                String command = (String)((MenuItem)e.Source).Tag;

                StringBuilder msgs = new StringBuilder();

                List<Staff> list = listPlayers.SelectedItems.OfType<Staff>().ToList();
                foreach (Staff p in list)
                {
                    msgs.AppendLine(ActionManager.ApplyTo(command, p.MemoryAddress, DestinationType.Staff));
                }

                return msgs.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// ListView variant of the staff command; results are joined one line per selected staff
        /// member.
        /// </summary>
        public static String MenuStaffApplyCommand(ListView listPlayers, RoutedEventArgs e)
        {
            if (listPlayers.SelectedItems != null)
            {
                String command = (String)((MenuItem)e.Source).Tag;

                StringBuilder msgs = new StringBuilder();

                List<Staff> list = listPlayers.SelectedItems.OfType<Staff>().ToList();
                foreach (Staff p in list)
                {
                    msgs.AppendLine(ActionManager.ApplyTo(command, p.MemoryAddress, DestinationType.Staff));
                }

                return msgs.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Runs the tagged command on each selected Player of a ListBox. Non-player items are
        /// skipped by OfType.
        /// </summary>
        public static String MenuPlayerApplyCommand(ListBox listPlayers, RoutedEventArgs e)
        {
            if (listPlayers.SelectedItems != null)
            {
                String command = (String)((MenuItem)e.Source).Tag;

                StringBuilder msgs = new StringBuilder();

                List<Player> list = listPlayers.SelectedItems.OfType<Player>().ToList();
                foreach (Player p in list)
                {
                    msgs.AppendLine(ActionManager.ApplyTo(command, p.MemoryAddress, DestinationType.Player));
                }

                return msgs.ToString();
            }
            return string.Empty;
        }


        /// <summary>
        /// Runs the tagged command on each selected Nation by its memory address and gathers one
        /// result line per nation.
        /// </summary>
        public static String MenuNationApplyCommand(ListView listView, RoutedEventArgs e)
        {
            if (listView.SelectedItems != null)
            {
                String command = (String)((MenuItem)e.Source).Tag;

                StringBuilder msgs = new StringBuilder();

                List<Nation> list = listView.SelectedItems.OfType<Nation>().ToList();
                foreach (Nation nat in list)
                {
                    msgs.AppendLine(ActionManager.ApplyTo(command, nat.MemoryAddress, DestinationType.Nation));
                }

                return msgs.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Runs the tagged command on each selected Club and returns the collected result lines.
        /// </summary>
        public static String MenuClubApplyCommand(ListView listView, RoutedEventArgs e)
        {
            if (listView.SelectedItems != null)
            {
                String command = (String)((MenuItem)e.Source).Tag;

                StringBuilder msgs = new StringBuilder();

                List<Club> list = listView.SelectedItems.OfType<Club>().ToList();
                foreach (Club club in list)
                {
                    msgs.AppendLine(ActionManager.ApplyTo(command, club.MemoryAddress, DestinationType.Club));
                }

                return msgs.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Runs the tagged command on each selected City. The returned text has one line per city.
        /// </summary>
        public static String MenuCityApplyCommand(ListView listPlayers, RoutedEventArgs e)
        {
            if (listPlayers.SelectedItems != null)
            {
                String command = (String)((MenuItem)e.Source).Tag;

                StringBuilder msgs = new StringBuilder();

                List<City> list = listPlayers.SelectedItems.OfType<City>().ToList();
                foreach (City city in list)
                {
                    msgs.AppendLine(ActionManager.ApplyTo(command, city.MemoryAddress, DestinationType.City));
                }

                return msgs.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// ListView variant of the player command.
        /// </summary>
        public static String MenuPlayerApplyCommand(ListView listPlayers, RoutedEventArgs e)
        {
            if (listPlayers.SelectedItems != null)
            {
                String command = (String)((MenuItem)e.Source).Tag;

                StringBuilder msgs = new StringBuilder();

                List<Player> list = listPlayers.SelectedItems.OfType<Player>().ToList();
                foreach (Player p in list)
                {
                    msgs.AppendLine(ActionManager.ApplyTo(command, p.MemoryAddress, DestinationType.Player));
                }

                return msgs.ToString();
            }
            return string.Empty;
        }

        /// <summary>
        /// Here the MenuItem Tag holds the shortlist file path, which is passed as the file to
        /// append to and returned to the caller.
        /// </summary>
        public static String MenuPlayerAddToShortList(ListView listPlayers, RoutedEventArgs e)
        {
            if (listPlayers.SelectedItems != null)
            {
                String command = (String)((MenuItem)e.Source).Tag;

                List<Player> list = listPlayers.SelectedItems.OfType<Player>().ToList();
                FMRTE_GUI.Pages.shortlists.addPlayersToShortList(command, list);

                return command;
            }
            return string.Empty;
        }


        /// <summary>
        /// ListBox variant; the Tag is again the target shortlist path.
        /// </summary>
        public static String MenuPlayerAddToShortList(ListBox listPlayers, RoutedEventArgs e)
        {
            if (listPlayers.SelectedItems != null)
            {
                String command = (String)((MenuItem)e.Source).Tag;

                List<Player> list = listPlayers.SelectedItems.OfType<Player>().ToList();
                FMRTE_GUI.Pages.shortlists.addPlayersToShortList(command, list);

                return command;
            }
            return string.Empty;
        }

        /// <summary>
        /// Collects the names of writable properties, skipping names containing "Ptr" and
        /// duplicates. For a property whose type derives directly from BaseObject, or is
        /// PlayerRating, it also adds "TypeName-SubProperty" for each writable sub-property. Note
        /// that this uses the property's type name, not the property name.
        /// </summary>
        public static List<string> getProperties(Type t)
        {
            List<String> l = new List<string>();

            foreach (PropertyInfo property in t.GetProperties())
            {
                // BaseType must equal BaseObject exactly, so types two or more levels below
                // BaseObject are listed only by name, without their sub-properties.
                if ((property.PropertyType.IsClass) &&
                    ((property.PropertyType.BaseType == typeof(BaseObject)) || (property.PropertyType == typeof(PlayerRating))))
                {
                    if (property.CanWrite)
                        if (!l.Contains(property.Name) && (!property.Name.Contains("Ptr")))
                            l.Add(property.Name);

                    foreach (PropertyInfo subProperty in property.PropertyType.GetProperties())
                    {
                        TreeViewItem i = new TreeViewItem();

                        if (subProperty.CanWrite)
                            if (!l.Contains(property.PropertyType.Name + "-" + subProperty.Name) && (!subProperty.Name.Contains("Ptr")))
                                l.Add(property.PropertyType.Name + "-" + subProperty.Name);
                    }
                }
                else
                {
                    if (property.CanWrite)
                        if (!l.Contains(property.Name) && (!property.Name.Contains("Ptr")))
                            l.Add(property.Name);
                }
            }

            return l;
        }


        /// <summary>
        /// Finds a header text for a property path by trying resource keys. "Contract.Wage" looks
        /// up "ShortListGrid/Player/Contract/Wage/Header", and an underscore path is treated the
        /// same way. A plain name is looked up under objectMainPath, or, when that is empty, under
        /// the nation, player and user-defined column keys in that order.
        /// </summary>
        public static string GetPropertyInternationalizedName(string propertyFullPath, string objectMainPath)
        {
            string ret = string.Empty;

            if (propertyFullPath.Contains("."))
            {
                ret = mainFrm.getString("ShortListGrid/Player/" + propertyFullPath.Replace('.', '/') + "/Header", true);
            }
            else if (propertyFullPath.Contains("_"))
            {
                ret = mainFrm.getString("ShortListGrid/Player/" + propertyFullPath.Replace('_', '/') + "/Header", true);
            }
            else if ((propertyFullPath.Contains(".")) && (propertyFullPath.StartsWith("player")))
            {
                ret = mainFrm.getString("ShortListGrid/Player/" + propertyFullPath.Replace("player", "Player") + "/Header", true);
            }
            else
            {
                if (!objectMainPath.Equals(string.Empty))
                {
                    ret = mainFrm.getString(objectMainPath + propertyFullPath + "/Header", true);
                }
                else
                {
                    ret = mainFrm.getString("NationGrid/Nation/" + propertyFullPath.Replace('.', '/') + "/Header", true);
                    if (ret == string.Empty)
                    {
                        ret = mainFrm.getString("PlayerGrid/Player/" + propertyFullPath.Replace('.', '/') + "/Header", true);
                    }
                    if (ret == string.Empty)
                    {
                        ret = mainFrm.getString("ConfigWindow/UserDefinedColumnNames/" + propertyFullPath.Replace('.', '/') + "/Header", true);
                    }
                }
            }

            // When no text was found for a dotted path, the last segment is used as the header.
            // For example, "Contract.Wage" becomes "Wage", unless the path names
            // UserDefinedColumnNames.
            if (ret == null || (ret.Equals(String.Empty) && 
                !propertyFullPath.Contains("UserDefinedColumnNames") && 
                propertyFullPath.Contains(".")))
            {
                ret = propertyFullPath.Split('.')[propertyFullPath.Split('.').Length - 1];
            }

            if (ret == null)
            {
                ret = string.Empty;
            }

            // A plain name that is still untranslated gets two more tries under
            // ConfigWindow/UserDefinedColumnNames. The final call uses the overload that takes a
            // second key string.
            if (ret == string.Empty)
            {
                String propName = propertyFullPath.Split('.').Last();
                ret = mainFrm.getString("ConfigWindow/UserDefinedColumnNames/" + propName + "/Header", true);
                if (ret == string.Empty)
                {
                    ret = mainFrm.getString("ConfigWindow/UserDefinedColumnNames/" + propertyFullPath.Split('.').Last() + "/Header", "ConfigWindow/UserDefinedColumnNames/" + propertyFullPath);
                }
            }

            return ret;
        }


        /// <summary>
        /// Returns a list of properties based on the given Type using a Hierarchical structure.
        /// </summary>
        /// <param name="t">The Type of the class to be inpected</param>
        /// <returns>List of properties which can be used to create the XML configuration</returns>
        private static List<object> getPropertiesHierarchically(Type t, Type[] allowedTypes = null)
        {

            // The returned list mixes two shapes. Plain properties appear as XML-name strings.
            // Each BaseObject or PlayerRating property adds its own name and then a nested
            // List<object> of "Parent-Child" names.
            List<object> l = new List<object>();

            // Filtering the properties...
            PropertyInfo[] properties = null;
            if (allowedTypes == null)
            {
                properties = t.GetProperties();
            }
            else
            {
                // With allowedTypes set, only properties of a listed type or of a BaseObject
                // subclass are kept, so object references are never filtered out.
                properties = t.GetProperties().Where(propInfo => allowedTypes.Contains(propInfo.PropertyType) ||
                                                                propInfo.PropertyType.IsSubclassOf(typeof(BaseObject))).ToArray();
            }

            foreach (PropertyInfo property in properties)
            {
                // Handling Custom Attributes (like ShowInGUI)
                object[] customAttributes = property.GetCustomAttributes(typeof(ShowInGUI), true);
                bool ignore = false;
                // Any ShowInGUI attribute with Show false hides the property, even if another
                // attribute on it would show it.
                foreach (ShowInGUI attr in customAttributes)
                {
                    if (!attr.Show)
                    {
                        ignore = true;
                        break;
                    }
                }
                if (ignore)
                {
                    continue;
                }

                if ((property.PropertyType.IsClass) &&
                    ((property.PropertyType.BaseType == typeof(BaseObject)) || (property.PropertyType == typeof(PlayerRating))))
                {
                    if (property.CanWrite)
                        if (!l.Contains(property.Name) && (!property.Name.Contains("Ptr")))
                            l.Add(GetPropertyXMLName(property));

                    List<object> customProperty = new List<object>();

                    // Filtering the properties...
                    PropertyInfo[] properties1 = null;
                    if (allowedTypes == null)
                    {
                        properties1 = property.PropertyType.GetProperties();
                    }
                    else
                    {
                        properties1 = property.PropertyType.GetProperties().Where(propInfo => allowedTypes.Contains(propInfo.PropertyType) ||
                                                                                        propInfo.PropertyType.IsSubclassOf(typeof(BaseObject))).ToArray();
                    }

                    foreach (PropertyInfo subProperty in properties1)
                    {
                        // Handling Custom Attributes (like ShowInGUI)
                        object[] customAttributes1 = subProperty.GetCustomAttributes(typeof(ShowInGUI), true);
                        bool ignore1 = false;
                        foreach (ShowInGUI attr in customAttributes1)
                        {
                            if (!attr.Show)
                            {
                                ignore1 = true;
                                break;
                            }
                        }
                        if (ignore1)
                        {
                            continue;
                        }

                        TreeViewItem i = new TreeViewItem();

                        if (subProperty.CanWrite)
                            if (!l.Contains(property.PropertyType.Name + "-" + subProperty.Name) && (!subProperty.Name.Contains("Ptr")))
                                customProperty.Add(GetPropertyXMLName(property) + "-" + GetPropertyXMLName(subProperty));
                    }
                    // The nested list is added even when it is empty, for example when every
                    // sub-property was hidden or read-only.
                    l.Add(customProperty);
                }
                else
                {
                    if (property.CanWrite)
                        if (!l.Contains(property.Name) && (!property.Name.Contains("Ptr")))
                            l.Add(GetPropertyXMLName(property));
                }
            }

            return l;
        }

        /// <summary>
        /// Gets the list of properties within the given object type in hierarchical order, 
        /// macked with the depth of the propery, so it can be used in the ShortLists Window.
        /// </summary>
        /// <param name="objType"></param>
        /// <returns></returns>
        public static List<object> GetGameObjectPropertiesHierarchically(Type objType, Type[] allowedTypes = null, bool classesOnly = false, String pathDept = "")
        {
            // Goes one level deep. Each BaseObject-typed property becomes a nested list of
            // "path-Sub" strings for its sub-properties that are not themselves objects, and that
            // list is dropped when empty. Every other visible property is added as a single path
            // string. pathDept is put in front of every path.
            List<object> l = new List<object>();

            Type type = objType;

            PropertyInfo[] allProps = GetPropertiesFilterdByTypes(type, allowedTypes);

            foreach (PropertyInfo prop in allProps)
            {
                // Used when only the prop type is a class. Normally used for when we map
                // the GameObjects
                if (classesOnly && !prop.PropertyType.IsClass)
                {
                    continue;
                }

                // We dont want any info to be showned
                if (!ShowPropertyInGUI(prop))
                {
                    continue;
                }

                string fullPath = pathDept + GetPropertyXMLName(prop);

                // finding more deep nodes...
                type = prop.PropertyType;
                PropertyInfo[] subProps = GetPropertiesFilterdByTypes(prop.PropertyType, allowedTypes);

                List<object> subPropsList = new List<object>();

                // An object property itself is never added as a plain string; only its children
                // appear, inside the nested list.
                if (type.IsSubclassOf(typeof(BaseObject)))
                {
                    foreach (PropertyInfo subProp in subProps)
                    {
                        if (classesOnly && !subProp.PropertyType.IsClass)
                        {
                            continue;
                        }

                        // We dont want any info to be showned
                        if (!ShowPropertyInGUI(subProp))
                        {
                            continue;
                        }

                        // Sub-properties that are objects are skipped, so the hierarchy stops at
                        // depth two.
                        if (!subProp.PropertyType.IsSubclassOf(typeof(BaseObject)))
                        {
                            subPropsList.Add(fullPath + "-" + GetPropertyXMLName(subProp));
                        }
                    }

                    if (subPropsList.Count > 0)
                    {
                        l.Add(subPropsList);
                    }
                }
                else
                {
                    l.Add(fullPath);
                }
            }

            return l;
        }

        /// <summary>
        /// Without allowedTypes, every public property is returned. With it, the properties of
        /// listed types plus any BaseObject subclass are returned.
        /// </summary>
        private static PropertyInfo[] GetPropertiesFilterdByTypes(Type type, Type[] allowedTypes)
        {
            PropertyInfo[] allProps;
            if (allowedTypes == null)
            {
                allProps = type.GetProperties();
            }
            else
            {
                allProps = type.GetProperties().Where(propInfo => allowedTypes.Contains(propInfo.PropertyType) ||
                                                                  propInfo.PropertyType.IsSubclassOf(typeof(BaseObject))).ToArray();
            }
            return allProps;
        }

        /// <summary>
        /// The XML name is the property name unless an InternationalizedNameAttribute is present.
        /// If several are present, the last one returned wins.
        /// </summary>
        private static string GetPropertyXMLName(PropertyInfo prop)
        {
            string ret = prop.Name;

            foreach (InternationalizedNameAttribute attr in prop.GetCustomAttributes(typeof(InternationalizedNameAttribute), true))
            {
                ret = attr.Name;
            }

            return ret;
        }

        /// <summary>
        /// A ShowInGUI(Show false) attribute hides the property first. Otherwise, object references
        /// are shown even if they are read-only, and other properties need both a getter and a
        /// setter and a name without "Ptr".
        /// </summary>
        private static bool ShowPropertyInGUI(PropertyInfo prop)
        {
            // Handling Custom Attributes...
            object[] customAttributes = prop.GetCustomAttributes(typeof(ShowInGUI), true);

            foreach (ShowInGUI attr in customAttributes)
            {
                if (!attr.Show)
                {
                    return false;
                }
            }

            // If it is a subobject, then we show it
            if (prop.PropertyType.IsSubclassOf(typeof(BaseObject)))
            {
                return true;
            }
            else if (prop.CanWrite && prop.CanRead && !prop.Name.Contains("Ptr"))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// It will go through the property hierarchy and return the value of it. This might be an especial option, so
        /// it could be useful to hold it as a class in the future. But as it is not available yet, it will stay here.
        /// </summary>
        /// <param name="fullPath">Path using XXX.xxx.aaa.bbb form. Separator is '.'</param>
        /// <param name="objectType">ObjectType that should match the fullPath first part. If not it propty will be null. ie. If the path is Staff-Name, object has to be staff</param>
        /// <returns></returns>
        public static PropertyInfo GetPropertyByPath(String fullPath, Type objectType = null)
        {
            // Without objectType, the part before the first dash is resolved as a type name through
            // Type.GetType. An unresolved name returns null.
            if (objectType == null)
            {
                // Only the first "Type-" prefix is used for the type name. The Replace then
                // removes that text from the rest of the path.
                objectType = System.Type.GetType((fullPath.Split('-'))[0]);
                fullPath = fullPath.Replace(fullPath.Split('-')[0] + "-", String.Empty);
                if (objectType == null)
                    return null;
            }

            // Each segment is looked up on the type of the previous one. With objectType given,
            // "Club.Name" resolves "Club" and then "Name" on the Club property's type, and returns
            // the final PropertyInfo. Any missing segment returns null.
            PropertyInfo ret = null;
            foreach (String pathPart in fullPath.Split('.'))
            {
                ret = objectType.GetProperty(pathPart);
                if (ret == null)
                    return null;
                objectType = ret.PropertyType;
            }

            return ret;
        }



        /// <summary>
        /// Orders key/value pairs by key with the default comparer of TKey, for use with List.Sort
        /// over dictionary entries.
        /// </summary>
        public class SortByKeyComparer<TKey, TValue> : IComparer<KeyValuePair<TKey, TValue>>
        {
            public int Compare(KeyValuePair<TKey, TValue> x,
                               KeyValuePair<TKey, TValue> y)
            {
                int result = Comparer<TKey>.Default.Compare(x.Key, y.Key);
                return result;
            }
        }

        /// <summary>
        /// Orders key/value pairs by value with the default comparer of TValue. Pairs with equal
        /// values have no defined relative order under List.Sort.
        /// </summary>
        public class SortByValueComparer<TKey, TValue> : IComparer<KeyValuePair<TKey, TValue>>
        {
            public int Compare(KeyValuePair<TKey, TValue> x,
                               KeyValuePair<TKey, TValue> y)
            {
                int result = Comparer<TValue>.Default.Compare(x.Value, y.Value);
                return result;
            }
        }
    }
}
