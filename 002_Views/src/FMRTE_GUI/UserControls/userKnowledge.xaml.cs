/*
 * Edits one nation's knowledge value. load copies the country address, name, value and flag from
 * the public knowledge field into the controls. The change button lets the user pick another
 * nation through a search dialog. save writes the chosen nation and the parsed value back to
 * knowledge, and the progress bar's colour follows the value in bands of 25.
 */
using FMRTE_GUI.windows;
using FMRTE_Framework.GameObjects;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using FMRTE_Framework.Converters;
using System.Windows.Threading;

namespace FMRTE_GUI.UserControls
{
    /// <summary>
    /// Interaction logic for userKnowledge.xaml
    /// </summary>
    internal partial class userKnowledge : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Must be set before load is called, because load reads its Country and Value without
        /// checks.
        /// </summary>
        public Knowledge knowledge = null;
        /// <summary>
        /// Stays at -1 until load or a nation pick sets it; save does nothing while it is not
        /// positive.
        /// </summary>
        private int ObjectAddress = -1;
        public userKnowledge()
        {
            InitializeComponent();
        }

        public void load()
        {

            this.ObjectAddress = knowledge.Country.MemoryAddress;
            txtObjectName.Text = knowledge.Country.ToString();
            txtValue.Text = knowledge.Value + "";
            changeProgressBarValue(knowledge.Value);
            changeFlag(knowledge.Country.ID);
        }

        private void changeFlag(int id)
        {
            BitmapImage bmi = new BitmapImage();
            bmi.BeginInit();
            // Flag images are embedded resources named by nation ID, e.g. ID 12 loads
            // /GFX/imgs/flags/fl_12.png.
            bmi.UriSource = new Uri(@"pack://application:,,,/GFX/imgs/flags/fl_" + id + @".png", UriKind.Absolute);
            bmi.EndInit();
            nationFlag.Source = null;
            nationFlag.Source = bmi;
            bmi = null;
            nationFlag.Visibility = Visibility.Visible;
        }

        private void changeProgressBarValue(int newValue)
        {
            this.progValue.Value = newValue;
            string style = string.Empty;
            // Colour bands: 75 and up is primary, 50-74 secondary, 25-49 tertiary and 0-24 none;
            // e.g. a value of 60 uses SecundaryColor_PB.
            if (newValue >= 75)
            {
                style = @"PrimaryColor_PB";
            }
            else if (newValue >= 50)
            {
                style = @"SecundaryColor_PB";
            }
            else if (newValue >= 25)
            {
                style = @"TertiaryColor_PB";
            }
            else if (newValue >= 0)
            {
                style = @"NoneColor_PB";
            }
            object resource = Application.Current.FindResource(style);
            if (resource != null)
            {
                progValue.Foreground = (Brush)resource;
            }
        }

        public void save()
        {

            byte val = 0;
            if (this.ObjectAddress > 0)
            {
                knowledge.Country = new Nation(this.ObjectAddress);
                // Text that is not a whole number from 0 to 255, such as 300 or an empty box,
                // leaves Value unchanged.
                if (byte.TryParse(txtValue.Text, out val))
                {
                    knowledge.Value = val;
                }

                changeProgressBarValue(knowledge.Value);
            }
        }

        private void btnRemoveMe_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            bool isParent = this.Parent is System.Windows.Controls.StackPanel;
            if (isParent)
                (this.Parent as System.Windows.Controls.StackPanel).Children.Remove(this);
        }

        private void btnChangeObject_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                wnd_searchNames search = new wnd_searchNames();
                search.lblTitle.Content = mainFrm.getString("searchcountrytitle");
                search.lblInfo.Content = mainFrm.getString("searchcountryinfo");
                search.searchType = wnd_searchNames.SearchType.Nations;
                bool? dialogResult = search.ShowDialog();
                // Only a confirmed dialog whose result is an int is taken as the new nation's
                // address; knowledge itself changes only when save runs.
                if (dialogResult != null && (bool)dialogResult && search.returnObj is int)
                {
                    ObjectAddress = (int)search.returnObj;
                    Nation result = new Nation(ObjectAddress);
                    txtObjectName.Text = result.ToString();
                    changeFlag(result.ID);

                }
            }
            catch (Exception ex)
            {
                // Errors from the dialog or from reading the nation are shown in a message box.
                System.Windows.MessageBox.Show(ex.Message);
            }

        }
    }
}
