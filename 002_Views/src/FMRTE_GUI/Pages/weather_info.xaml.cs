/*
 * Shows and edits one season of a weather record read from a game pointer. loadWithExtraArg builds
 * the Weather and picks the season whose Type matches the SeasonType passed in. It then fills the
 * identity text boxes directly and binds each precipitation, wind and temperature box to the
 * matching property of that season's sub-objects. save hands the page to the shared SaveFields
 * routine and reports a failure through a queued message box and an error log.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using FMRTE_Framework.GameObjects;
using System.Windows.Data;
using FMRTE_Framework.Converters;


namespace FMRTE_GUI.Pages
{
    /// <summary>
    /// Interaction logic for weather_info.xaml
    /// </summary>
    internal partial class weather_info : basePage
    {
        public weather_info()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The weather and season shown by the page, both assigned in loadWithExtraArg.
        /// </summary>
        private Season currentS;
        private FMRTE_Framework.GameObjects.Weather currentW;

        /// <summary>
        /// Season selector used by load; while it is null or not a SeasonType, load does nothing.
        /// </summary>
        public object Extra = null;

        public override void load(int ptr)
        {
            loadWithExtraArg(ptr, Extra);
        }

        public override void loadWithExtraArg(int ptr, object extra)
        {
            // Without a SeasonType there is no season to pick, so the page is left exactly as it
            // was.
            if ((extra == null) || !(extra is SeasonType))
                return;
            currentW = new FMRTE_Framework.GameObjects.Weather(ptr);
            SeasonType tmp = (SeasonType)extra;
            // Find returns the first season whose Type equals the argument, or null when none
            // matches; in that case currentW has already been replaced but the controls keep their
            // previous contents.
            currentS = currentW.Seasons.Find(p => p.Type == tmp);
            if (currentS == null)
                return;
            grpWeatherInfo.Header = currentW.Name;
            // The identity fields are set as plain text rather than bound, so edits to them do not
            // flow back through a binding.
            txtUID.Text = "" + currentW.ID;
            txtName.Text = currentW.Name;
            txtSeasonName.Text = currentS.Name;
            // Each box gets its own DataContext so that a one-word binding path resolves against
            // the season or its Precipitation, Wind or Temperature object. With the Explicit
            // trigger, typed text stays in the box until UpdateSource is called on that binding's
            // expression; nothing in this method writes values back.
            txtStartDay.DataContext = currentS;
            txtStartDay.SetBinding(TextBox.TextProperty, new Binding("StartDay") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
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
            txtTemperatureMild.SetBinding(TextBox.TextProperty, new Binding("Mild") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit});
            txtTemperatureFine.DataContext = currentS.Temperature;
            txtTemperatureFine.SetBinding(TextBox.TextProperty, new Binding("Fine") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit});
            txtTemperatureWarm.DataContext = currentS.Temperature;
            txtTemperatureWarm.SetBinding(TextBox.TextProperty, new Binding("Warm") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
            txtTemperatureHot.DataContext = currentS.Temperature;
            txtTemperatureHot.SetBinding(TextBox.TextProperty, new Binding("Hot") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
            txtTemperatureVeryHot.DataContext = currentS.Temperature;
            txtTemperatureVeryHot.SetBinding(TextBox.TextProperty, new Binding("VeryHot") { UpdateSourceTrigger = UpdateSourceTrigger.Explicit });
        }
       

        /// <summary>
        /// Returns the text from getString on success, and an empty string when anything in the
        /// save throws.
        /// </summary>
        public override string save()
        {
            try
            {
                FMRTE_Framework.Converters.Common.SaveFields(0, this);
                return mainFrm.getString("save_cant_data");
            }
            catch (Exception ex)
            {
                // BeginInvoke queues the dialog at Normal priority instead of showing it inline,
                // so this method goes on to write the log and return without waiting for the user.
                // The callback returns null only because DispatcherOperationCallback must return
                // an object.
                Application.Current.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new System.Windows.Threading.DispatcherOperationCallback(delegate
                {
                    MessageBox.Show("Check calculation entered values", "Value calculation error", MessageBoxButton.OK, MessageBoxImage.Hand);
                    return null;
                }), null);
                mainFrm.createErrorLog(ex);
                return string.Empty;
            }
        }

        private void fillCombos()
        {
        }
    }
}
