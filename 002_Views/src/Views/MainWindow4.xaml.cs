namespace Views;

/// <summary>
/// Interaction logic for MainWindow4.xaml
/// </summary>
public partial class MainWindow4
{
    /// <summary>
    /// The window declares no controls; all preparation happens through the shared setup call.
    /// </summary>
    public MainWindow4()
    {
        WindowSetup.p(this);
    }
}
