/*
 * Chooses at process start between registering installers, removing them, or running the WPF
 * application. Main reads the command line through ParseArgs; -install and -uninstall run
 * ManagedInstallerClass over this executable and the miniHook assembly and then return, while a
 * normal start first checks with Installer whether the product is installed and then runs either
 * the plain App or the App with the floating panel. When installation is missing or license
 * storage throws, StartInstallerAsAdmin asks the user and relaunches this same executable elevated
 * with -install, which leads back into Main's install path.
 */
namespace FMRTE_GUI
{
    using System;
    using System.Configuration.Install;
    using System.Diagnostics;
    using System.Reflection;
    using System.Windows;

    internal class Startup
    {
        /// <summary>
        /// Normal is what ParseArgs returns when neither -install nor -uninstall is given.
        /// </summary>
        internal enum CmdParams
        {
            Install = 0,
            Uninstall,
            Normal
        }
        /// <summary>
        /// WPF requires the UI thread to be single-threaded apartment, so Main carries this
        /// attribute.
        /// </summary>
        [STAThreadAttribute()]
        [System.Diagnostics.DebuggerNonUserCode()]
        private static void Main(string[] args)
        {

            try
            {
                //Start the GUI
                bool silentMode, miniHookMode;
                CmdParams p = ParseArgs(args, out silentMode, out miniHookMode);
                if (p == CmdParams.Install)
                {
                    // Runs the installers in this executable and in the assembly that holds
                    // miniHook's Resource1 type. The process then returns without
                    // starting the GUI.
                    ManagedInstallerClass.InstallHelper(new string[] { Assembly.GetExecutingAssembly().Location });
                    ManagedInstallerClass.InstallHelper(new string[] { Assembly.GetAssembly(typeof(miniHook.Resources.Resource1)).Location });
                    if (!silentMode)
                        MessageBox.Show("Installation complete", "Success", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
                else if (p == CmdParams.Uninstall)
                {
                    // "/u" makes InstallHelper uninstall; the two assemblies are handled in the
                    // same order as for install.
                    ManagedInstallerClass.InstallHelper(new string[] { "/u", Assembly.GetExecutingAssembly().Location });
                    ManagedInstallerClass.InstallHelper(new string[] { "/u", Assembly.GetAssembly(typeof(miniHook.Resources.Resource1)).Location });
                    if (!silentMode)
                        MessageBox.Show("Uninstall complete", "Success", MessageBoxButton.OK, MessageBoxImage.Asterisk);
                    return;
                }
                //Check for install
                if (VerifyInstalled())
                {
                    // -minihook only chooses which start runs; both paths build the same App.
                    if (!miniHookMode)
                        Startup.Execute();
                    else
                    {
                        Startup.miniExecute();
                    }
                }
                else
                {
                    // Not installed leads to the same elevation prompt as a license storage error,
                    // just without error text.
                    StartInstallerAsAdmin(null);
                }
            }
            catch (Microsoft.Licensing.StorageInaccessibleException ex)
            {
                // Here the exception's message is appended to the prompt.
                StartInstallerAsAdmin(ex);
            }
            catch (Exception ex)
            {
                // Any other failure is shown and Main ends without starting the GUI.
                System.Windows.MessageBox.Show(ex.Message, "Exception", System.Windows.MessageBoxButton.OK,
                    System.Windows.MessageBoxImage.Hand);
            }
            return;
        }


        /// <summary>
        /// Matching is case-insensitive and unknown arguments are ignored; if both flags appear the
        /// later one wins, so "-install -uninstall" gives Uninstall, while -silent and -minihook
        /// can be combined with anything.
        /// </summary>
        internal static CmdParams ParseArgs(string[] args, out bool silentMode, out bool miniHookMode)
        {
            CmdParams p = CmdParams.Normal;
            silentMode = false; miniHookMode = false;
            string arg;
            foreach (string s in args)
            {
                arg = s;
                if (arg.Equals("-install", StringComparison.InvariantCultureIgnoreCase))
                    p = CmdParams.Install;
                else if (arg.Equals("-uninstall", StringComparison.InvariantCultureIgnoreCase))
                    p = CmdParams.Uninstall;
                else if (arg.Equals("-silent", StringComparison.InvariantCultureIgnoreCase))
                    silentMode = true;
                else if (arg.Equals("-minihook", StringComparison.InvariantCultureIgnoreCase))
                    miniHookMode = true;
            }
            return p;
        }

        /// <summary>
        /// Disposed by the using block; the answer comes from IsInstalled once VerifyInstalled has
        /// returned without throwing.
        /// </summary>
        private static bool VerifyInstalled()
        {
            using (Installer i = new Installer())
            {
                //This will throw an exception on failure
                i.VerifyInstalled();

                return i.IsInstalled();
            }
        }

        private static void StartInstallerAsAdmin(Microsoft.Licensing.StorageInaccessibleException ex)
        {
            string msg = "Failed to use license storage:" + Environment.NewLine +
                "Click YES to run with administrative privileges" + Environment.NewLine +
                "Or click NO to exit the application";

            if (ex != null)
            {
                msg +=
                    Environment.NewLine + Environment.NewLine +
                    "Error:" + Environment.NewLine + ex.Message;
            }

            // Choosing No just returns, and Main ends without starting the GUI.
            if (MessageBox.Show(msg, "License Error", MessageBoxButton.YesNo,
                MessageBoxImage.Hand) == MessageBoxResult.Yes)
            {
                string path = System.Reflection.Assembly.GetExecutingAssembly().Location;
                ProcessStartInfo psi = new ProcessStartInfo();
                // The RunAs verb asks Windows to start the process with administrative rights.
                psi.Verb = "RunAs";
                psi.FileName = path;
                // Without -silent, the elevated copy shows its completion box and exits without
                // opening the GUI; this process also returns, so the program must be started again
                // afterwards.
                psi.Arguments = "-install";

                Process.Start(psi);
            }
        }

        private static void Execute()
        {
            FMRTE_GUI.App app;
            app = new FMRTE_GUI.App();
            app.InitializeComponent();
            // Run blocks until the application shuts down, which ends Main.
            app.Run();
        }

        /// <summary>
        /// The start with -minihook: the main window opens as in Execute, and beside it the floating
        /// panel that follows the player the game shows once the game is loaded.
        /// </summary>
        private static void miniExecute()
        {
            FMRTE_GUI.App app = new FMRTE_GUI.App();
            app.InitializeComponent();
            // The handler is attached before Run because Startup is raised from inside Run;
            // attaching it afterwards would be too late for the panel to open.
            app.Startup += delegate
            {
                miniFMRTE panel = new miniFMRTE();
                panel.Show();
                panel.startCurrentObjectThread();
            };
            app.Run();
        }


    }
}
