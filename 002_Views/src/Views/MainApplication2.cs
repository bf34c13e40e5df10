using System;
using Fmrte.Mvvm.ViewModels.User;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Net.Http;
using System.Windows;
using Norvatec.Framework.IO.Http.OAuth;
using Norvatec.Windows.Wpf.Windows;
using Norvatec.Windows.Helpers.WindowPlacement;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Views;

internal class MainApplication2 : Application
{
    [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
    private static IHost host;

    private bool contentLoaded = false;

    public static IHost Host
    {
        get
        {
            return host;
        }
        private set
        {
            host = value;
        }
    }

    public MainApplication2()
    {
        SelfHolder093.Logger.LogInformation(StringTable.Get(9907));
        string baseAddress = StringTable.Get(11989);
        string dataPath = Environment.ExpandEnvironmentVariables(StringTable.Get(9734)) + StringTable.Get(9102);
        ServiceEndpoints endpoints = new ServiceEndpoints
        {
            Name = StringTable.Get(28078),
            PrimaryAddress = baseAddress + StringTable.Get(17284),
            SecondaryAddress = baseAddress + StringTable.Get(17202),
            Tag = StringTable.Get(17184)
        };
        IHostBuilder builder = Microsoft.Extensions.Hosting.Host.CreateDefaultBuilder();
        builder.ConfigureServices(delegate (HostBuilderContext context, IServiceCollection services)
        {
            services.AddSingleton(endpoints);
            services.AddSingleton<ILogger>(delegate (IServiceProvider provider)
            {
                return SelfHolder093.Logger;
            });
            services.AddSingleton(delegate (IServiceProvider provider)
            {
                return new ApiClient(provider.GetRequiredService<ILogger>(), StringTable.Get(10294), StringTable.Get(10284));
            });
            services.AddSingleton(delegate (IServiceProvider provider)
            {
                return new ApplicationMonitor(provider.GetRequiredService<ILogger>(), provider.GetRequiredService<SessionManager>(), StringTable.Get(10264));
            });
            services.AddSingleton<MassEditSettings>((IServiceProvider provider) => new MainView3());
            services.AddSingleton(delegate (IServiceProvider provider)
            {
                return new SettingsStore<UserAccountViewModel>(SelfHolder093.Logger, StringTable.Get(10691), StringTable.Get(10769));
            });
            services.AddSingleton<ISettingsStore<OAuthToken>>(delegate (IServiceProvider provider)
            {
                return new SettingsStore<OAuthToken>(SelfHolder093.Logger, StringTable.Get(10752), StringTable.Get(11241));
            });
            services.AddSingleton((IServiceProvider provider) => new HttpClientService(new HttpClient(), provider.GetRequiredService<ILogger>(), provider.GetRequiredService<ISettingsStore<OAuthToken>>()));
            services.AddSingleton((IServiceProvider provider) => new ConnectivityService(new HttpClient(), provider.GetRequiredService<ILogger>()));
            services.AddSingleton(delegate (IServiceProvider provider)
            {
                return new ComponentBuilder(provider.GetRequiredService<ComponentRegistry>(), baseAddress, dataPath);
            });
            services.AddSingleton<SessionManager>();
            services.AddSingleton<LaunchOptions>();
            services.AddSingleton<ComponentRegistry>();
            services.AddSingleton((IServiceProvider provider) => provider.GetRequiredService<SettingsStore<UserAccountViewModel>>().Load());
            services.AddSingleton<MainWindow>();
            services.AddTransient<ExternalWindowViewModel>();
        });
        host = builder.Build();
        SelfHolder093.Logger.LogInformation(StringTable.Get(15557));
    }

    protected override async void OnStartup(StartupEventArgs e)
    {
        SelfHolder093.Logger.LogInformation(StringTable.Get(11662));
        await Host.StartAsync();
        if (!ShouldContinueStartup(e.Args))
        {
            return;
        }
        MainWindow mainWindow = Host.Services.GetRequiredService<MainWindow>();
        base.OnStartup(e);
        SelfHolder093.Logger.LogInformation(StringTable.Get(8956));
        Host.Services.GetRequiredService<ApplicationMonitor>();
        mainWindow.Show();
    }

    protected override async void OnExit(ExitEventArgs e)
    {
        await Host.StopAsync();
        base.OnExit(e);
    }

    private bool ShouldContinueStartup(string[] args)
    {
        try
        {
            SelfHolder093.Logger.LogInformation(StringTable.Get(23634));
            SessionManager sessionManager = Host.Services.GetRequiredService<SessionManager>();
            LaunchOptions options = Host.Services.GetRequiredService<LaunchOptions>();
            bool handled = false;
            foreach (string argument in args)
            {
                if (string.Equals(argument, options.Argument, StringComparison.Ordinal))
                {
                    options.Apply(argument);
                    handled = sessionManager.TryRestoreSession();
                }
            }
            if (handled)
            {
                SelfHolder093.Logger.LogInformation(StringTable.Get(22672));
                BringOtherInstancesToFront();
                Shutdown();
                return false;
            }
            SelfHolder093.Logger.LogInformation(StringTable.Get(22655));
        }
        catch (Exception ex)
        {
            SelfHolder093.Logger.LogError(ex, ex.Message);
        }
        return true;
    }

    private void BringOtherInstancesToFront()
    {
        try
        {
            Process[] processes = Process.GetProcessesByName(StringTable.Get(22862));
            Process current = Process.GetCurrentProcess();
            foreach (Process process in processes)
            {
                if (process.Id != current.Id)
                {
                    WindowPlacementHelper.SetForegroundWindow(process.MainWindowHandle);
                }
            }
        }
        catch (Exception ex)
        {
            SelfHolder093.Logger.LogError(ex, ex.Message);
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("PresentationBuildTasks", "7.0.11.0")]
    public void InitializeComponent()
    {
        if (!contentLoaded)
        {
            contentLoaded = true;
            Uri resourceLocator = new Uri(StringTable.Get(21285), UriKind.Relative);
            LoadComponent(this, resourceLocator);
        }
    }

    [DebuggerNonUserCode]
    [GeneratedCode("PresentationBuildTasks", "7.0.11.0")]
    [STAThread]
    public static void Main()
    {
        MainApplication2 app = new MainApplication2();
        app.InitializeComponent();
        app.Run();
    }
}
