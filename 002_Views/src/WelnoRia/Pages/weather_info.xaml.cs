namespace WelnoRia.Pages
{
    using ZalsaTia;
    using ZalsaTia.GameObjects;
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;

    /// <summary>
    /// Interaction logic for weather_info.xaml
    /// </summary>
    public partial class weather_info : basePage
    {
        private ZalsaTia.GameObjects.Season currentS;
        private Weather currentW;
        /// <summary>
        /// Read by load, so it must hold the SeasonType before load is called, or the page stays
        /// empty.
        /// </summary>
        public object Extra;

        public weather_info()
        {
            InitializeComponent();
        }

        public override void load(int ptr)
        {
            loadWithExtraArg(ptr, this.Extra);
        }

        public override void loadWithExtraArg(int ptr, object extra)
        {
            // Only a SeasonType selects a season; any other extra leaves every field blank and
            // unbound.
            if (extra != null && extra is ZalsaTia.GameObjects.SeasonType)
            {
                //Load, set fields
                currentW = new Weather(ptr);

                SeasonType target = (SeasonType)extra;
                // The first season of that type is taken; when the region has none, currentS is
                // null and nothing below runs.
                currentS = currentW.Seasons.Find(p => p.Type == target);
                if (currentS != null)
                {

                    this.grpWeatherInfo.Header = currentW.Name;
                    this.txtUID.Text = currentW.ID.ToString();
                    this.txtName.Text = currentW.Name;

                    this.txtSeasonName.Text = currentS.Name;

                    txtStartDay.DataContext = currentS;
                    // With an explicit trigger, edits stay in the box until the binding's
                    // UpdateSource is called, so typing alone never changes currentS.
                    txtStartDay.SetBinding(TextBox.TextProperty, new Binding("StartDay") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                    // Each box gets the sub-object as its context so the binding path is just the
                    // property name.
                    txtPrecipitationDry.DataContext = currentS.Precipitation;
                    txtPrecipitationDry.SetBinding(TextBox.TextProperty, new Binding("Dry") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtPrecipitationWet.DataContext = currentS.Precipitation;
                    txtPrecipitationWet.SetBinding(TextBox.TextProperty, new Binding("Wet") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtPrecipitationDrizzle.DataContext = currentS.Precipitation;
                    txtPrecipitationDrizzle.SetBinding(TextBox.TextProperty, new Binding("Drizzle") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtPrecipitationShower.DataContext = currentS.Precipitation;
                    txtPrecipitationShower.SetBinding(TextBox.TextProperty, new Binding("Shower") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtPrecipitationDownPour.DataContext = currentS.Precipitation;
                    txtPrecipitationDownPour.SetBinding(TextBox.TextProperty, new Binding("DownPour") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                    txtWindCalm.DataContext = currentS.Wind;
                    txtWindCalm.SetBinding(TextBox.TextProperty, new Binding("Calm") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtWindBreezy.DataContext = currentS.Wind;
                    txtWindBreezy.SetBinding(TextBox.TextProperty, new Binding("Breezy") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtWindGusty.DataContext = currentS.Wind;
                    txtWindGusty.SetBinding(TextBox.TextProperty, new Binding("Gusty") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtWindStrong.DataContext = currentS.Wind;
                    txtWindStrong.SetBinding(TextBox.TextProperty, new Binding("Strong") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtWindGale.DataContext = currentS.Wind;
                    txtWindGale.SetBinding(TextBox.TextProperty, new Binding("Gale") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                    txtTemperatureCold.DataContext = currentS.Temperature;
                    txtTemperatureCold.SetBinding(TextBox.TextProperty, new Binding("Cold") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtTemperatureMild.DataContext = currentS.Temperature;
                    txtTemperatureMild.SetBinding(TextBox.TextProperty, new Binding("Mild") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtTemperatureFine.DataContext = currentS.Temperature;
                    txtTemperatureFine.SetBinding(TextBox.TextProperty, new Binding("Fine") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtTemperatureWarm.DataContext = currentS.Temperature;
                    txtTemperatureWarm.SetBinding(TextBox.TextProperty, new Binding("Warm") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtTemperatureHot.DataContext = currentS.Temperature;
                    txtTemperatureHot.SetBinding(TextBox.TextProperty, new Binding("Hot") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
                    txtTemperatureVeryHot.DataContext = currentS.Temperature;
                    txtTemperatureVeryHot.SetBinding(TextBox.TextProperty, new Binding("VeryHot") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });

                }

            }
        }

        /// <summary>
        /// Returns the localized success text, or an empty string when saving failed.
        /// </summary>
        public override string save()
        {
            string msg;

            try
            {
                ZalsaTia.Converters.Common.SaveFields(0, this);
                msg = mainFrm.getString("/MainWindow/Attributes/Weather/SaveMessage/@Name");
            }
            catch (Exception ex)
            {
                // The box is queued on the UI dispatcher rather than shown here, so save returns
                // without waiting for the user to close it.
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Threading.DispatcherOperationCallback(delegate
                {
                    MessageBox.Show("An unexpected error occurred, please send the error.log file that was created in NORVATEC folder to support@helpdesk.example", "ERROR - Data Update Thread", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return null;
                }), null);
                // The log is written whether or not the queued box has appeared yet.
                mainFrm.createErrorLog(ex);
                msg = "";
            }


            return msg;

        }


        private void fillCombos()
        {
        }

    }
}
