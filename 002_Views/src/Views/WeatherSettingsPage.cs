/*
 * Shows one season of a Weather object on an editor page and binds the page's text boxes to that
 * season's values. LoadPage takes the Weather and a SeasonType from its arguments and finds the
 * matching season. It writes the header and labels directly, then points each editable box at the
 * season or at its Precipitation, Wind or Temperature object through a data binding. TextBox.Text
 * binds two-way by default in WPF, so typed values flow back into those objects with no separate
 * copy step. SavePageChanges is the ISavablePage side: it returns a message string after passing
 * this page to PageNavigator.
 */
using System.Linq;
using FMRTE_Framework.GameObjects;
using Norvatec.Windows.Wpf.Pages.Interfaces;
namespace Views
{

    internal partial class WeatherSettingsPage : AttributeEditor2, IPageHost, Norvatec.Windows.Wpf.Pages.Interfaces.ISavablePage
    {
        /// <summary>
        /// The Weather given to the most recent LoadPage call, or null if that call received an
        /// object that is not a Weather.
        /// </summary>
        private FMRTE_Framework.GameObjects.Weather weather;

        public WeatherSettingsPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Expects obj to be a Weather and args[0] to be a boxed SeasonType. If obj is not a
        /// Weather, the field becomes null and reading Seasons below throws.
        /// </summary>
        public void LoadPage(FMRTE_Framework.GameObjects.BaseObject obj, params object[] args)
        {
            this.weather = obj as global::FMRTE_Framework.GameObjects.Weather;

            // An empty args makes FirstOrDefault return null, and unboxing null to the enum throws
            // before any control is touched.
            var seasonType = (SeasonType)args.FirstOrDefault();

            // Only the first season whose Type matches is used. If none matches, the method
            // returns before any control is changed, so the page keeps whatever it showed before.
            var season = this.weather.Seasons.FirstOrDefault(f => f.Type == seasonType);

            if (season == null)
                return;

            // These four assignments copy values once and are not bindings, so text typed into
            // these controls is not written back to the weather or the season.
            this.GrpGeneral.Header = this.weather.Name;
            this.txtType.Text = (season.Type).ToString() ?? "";
            this.txtName.Text = this.weather.Name;
            this.txtFrequency.Text = season.Name;
            // Each box's DataContext decides which object its binding path below is resolved
            // against. Here it is the season itself; the following groups use the season's
            // Precipitation, Wind and Temperature objects.
            this.txtStartDay.DataContext = season;

            this.txtPrecipitationDry.DataContext = season.Precipitation;
            this.txtPrecipitationWet.DataContext = season.Precipitation;
            this.txtPrecipitationDrizzle.DataContext = season.Precipitation;
            this.txtPrecipitationShower.DataContext = season.Precipitation;
            this.txtPrecipitationDownPour.DataContext = season.Precipitation;

            this.txtWindGustSpeed.DataContext = season.Wind;
            this.txtWindCalm.DataContext = season.Wind;
            this.txtWindSpeed.DataContext = season.Wind;
            this.txtWindDirection.DataContext = season.Wind;
            this.txtWindStrong.DataContext = season.Wind;

            this.txtTemperatureCold.DataContext = season.Temperature;
            this.txtTemperatureMild.DataContext = season.Temperature;
            this.txtTemperatureFine.DataContext = season.Temperature;
            this.txtTemperatureWarm.DataContext = season.Temperature;
            this.txtTemperatureHot.DataContext = season.Temperature;
            this.txtTemperatureVeryHot.DataContext = season.Temperature;

            // Each Binding is given only a path, so it resolves against the DataContext set above.
            // The paths are looked up in StringTable. All the bindings share one
            // UpdateSourceTrigger read from ArrayTable, which controls when a typed value is
            // pushed back into the bound object.
            this.txtStartDay.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding(StringTable.Get(13656))
            {
                UpdateSourceTrigger = (System.Windows.Data.UpdateSourceTrigger)ArrayTable.GetInt(4)
            });

            this.txtPrecipitationDry.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding(StringTable.Get(14000))
            {
                UpdateSourceTrigger = (System.Windows.Data.UpdateSourceTrigger)ArrayTable.GetInt(4)
            });

            this.txtPrecipitationWet.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding(StringTable.Get(13719))
            {
                UpdateSourceTrigger = (System.Windows.Data.UpdateSourceTrigger)ArrayTable.GetInt(4)
            });

            this.txtPrecipitationDrizzle.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding(StringTable.Get(1349))
            {
                UpdateSourceTrigger = (System.Windows.Data.UpdateSourceTrigger)ArrayTable.GetInt(4)
            });

            this.txtPrecipitationShower.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding(StringTable.Get(13637))
            {
                UpdateSourceTrigger = (System.Windows.Data.UpdateSourceTrigger)ArrayTable.GetInt(4)
            });

            this.txtPrecipitationDownPour.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding(StringTable.Get(13730))
            {
                UpdateSourceTrigger = (System.Windows.Data.UpdateSourceTrigger)ArrayTable.GetInt(4)
            });

            this.txtWindGustSpeed.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding(StringTable.Get(13707))
            {
                UpdateSourceTrigger = (System.Windows.Data.UpdateSourceTrigger)ArrayTable.GetInt(4)
            });

            this.txtWindCalm.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding(StringTable.Get(13749))
            {
                UpdateSourceTrigger = (System.Windows.Data.UpdateSourceTrigger)ArrayTable.GetInt(4)
            });

            this.txtWindSpeed.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding(StringTable.Get(13650))
            {
                UpdateSourceTrigger = (System.Windows.Data.UpdateSourceTrigger)ArrayTable.GetInt(4)
            });

            this.txtWindDirection.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding(StringTable.Get(13690))
            {
                UpdateSourceTrigger = (System.Windows.Data.UpdateSourceTrigger)ArrayTable.GetInt(4)
            });

            this.txtWindStrong.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding(StringTable.Get(13631))
            {
                UpdateSourceTrigger = (System.Windows.Data.UpdateSourceTrigger)ArrayTable.GetInt(4)
            });

            this.txtTemperatureCold.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding(StringTable.Get(13585))
            {
                UpdateSourceTrigger = (System.Windows.Data.UpdateSourceTrigger)ArrayTable.GetInt(4)
            });

            this.txtTemperatureMild.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding(StringTable.Get(13623))
            {
                UpdateSourceTrigger = (System.Windows.Data.UpdateSourceTrigger)ArrayTable.GetInt(4)
            });

            this.txtTemperatureFine.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding(StringTable.Get(13702))
            {
                UpdateSourceTrigger = (System.Windows.Data.UpdateSourceTrigger)ArrayTable.GetInt(4)
            });

            this.txtTemperatureWarm.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding(StringTable.Get(13677))
            {
                UpdateSourceTrigger = (System.Windows.Data.UpdateSourceTrigger)ArrayTable.GetInt(4)
            });

            this.txtTemperatureHot.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding(StringTable.Get(13633))
            {
                UpdateSourceTrigger = (System.Windows.Data.UpdateSourceTrigger)ArrayTable.GetInt(4)
            });

            this.txtTemperatureVeryHot.SetBinding(System.Windows.Controls.TextBox.TextProperty, new System.Windows.Data.Binding(StringTable.Get(1335))
            {
                UpdateSourceTrigger = (System.Windows.Data.UpdateSourceTrigger)ArrayTable.GetInt(4)
            });
        }

        /// <summary>
        /// Builds the returned message first, then passes an integer from ArrayTable and this page
        /// to PageNavigator.p. The message is returned unchanged after that call unless the call
        /// throws.
        /// </summary>
        public string SavePageChanges()
        {
            string message = CategoryNameResolver.p(StringTable.Get(1676));

            PageNavigator.p(ArrayTable.GetInt(0), this);

            return message;
        }
    }
}
