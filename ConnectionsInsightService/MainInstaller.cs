/*
 * Registers a Windows service through the installer framework, which finds this class through the
 * RunInstaller attribute. The constructor first sets a UI culture from the suffix of a registry
 * setup version, so the resource lookups that follow return a localized description and display
 * name.
 */
using System;
using System.ComponentModel;
using System.Configuration.Install;
using System.Globalization;
using System.ServiceProcess;
using System.Threading;
using Microsoft.Win32;
using ConnectionsInsight.Properties;

namespace ConnectionsInsight
{
	[RunInstaller(true)]
	public class MainInstaller : Installer
	{
      private IContainer components;

      private ServiceProcessInstaller serviceProcessInstaller = new ServiceProcessInstaller();
      private ServiceInstaller serviceInstaller = new ServiceInstaller();

      public MainInstaller()
      {
        InitializeComponent();

        // This fallback culture is kept when the registry key or its SetupVersion value is
        // missing, or when the value has no known suffix.
        string culture = "en";

        RegistryKey empowerKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Waters\Empower");

        if (empowerKey != null)
        {
          string setupVersion = (string)empowerKey.GetValue("SetupVersion");

          if (setupVersion != null)
          {
            // Only the suffix is checked. For example, a value ending in "-J" selects "ja", while
            // one ending in "-Y" keeps "en".
            if (setupVersion.EndsWith("-C"))
            {
              culture = "zh-CHS";
            }
            else if (setupVersion.EndsWith("-J"))
            {
              culture = "ja";
            }
            else if (setupVersion.EndsWith("-K"))
            {
              culture = "ko";
            }
            else if (setupVersion.EndsWith("-X"))
            {
              culture = "en-US";
            }
          }

          empowerKey.Close();
        }

        // This must run before the resource lookups below, because GetString without a culture
        // argument uses the current thread's UI culture.
        Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture, true);

        // Specify the service will be executed as LOCAL SYSTEM.
        serviceProcessInstaller.Account = ServiceAccount.LocalSystem;
        Installers.Add(serviceProcessInstaller);

        // Specify some information about the service and register the installer
        serviceInstaller.Description = Resources.ResourceManager.GetString("ServiceDescription");
        serviceInstaller.DisplayName = Resources.ResourceManager.GetString("ServiceDisplayName");
        // This fixed name identifies the service to the service control manager, unlike the
        // localized display name.
        serviceInstaller.ServiceName = "ConnectionsInsight";
        serviceInstaller.StartType = ServiceStartMode.Automatic;
        Installers.Add(serviceInstaller);
      }

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
        if (disposing && (components != null))
        {
          components.Dispose();
        }

        base.Dispose(disposing);
      }

      #region Component Designer generated code

      private void InitializeComponent()
      {
      }

      #endregion
    }

}
