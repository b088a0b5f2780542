using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ConnectionsInsight.Tests
{
    /// <summary>
    /// Lays the try setup with this run's own registry, registers the monitoring service, and
    /// drives a real MainForm through its own handlers. The client keeps its files in
    /// Application.StartupPath, which under the test host is the host's folder: each test removes
    /// what it left there.
    /// </summary>
    public abstract class ClientTestBase : IDisposable
    {
        static readonly string RunFolder = Path.Combine(Path.GetTempPath(), "ClientTests-" + Guid.NewGuid().ToString("N"));
        static readonly string[] StartupFiles = { "Log.txt", "Trace.log", "MonitoredInstruments.xml", "AgentState.xml", "ConnectionsINSIGHTSettings.xml", "AxedaDesktop.ini", "vncpwd.exe", "temp.tmp" };

        static ClientTestBase()
        {
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(RunFolder, "registry"));
        }

        protected readonly string root = Path.Combine(RunFolder, Guid.NewGuid().ToString("N"));
        protected MainForm form;

        protected ClientTestBase()
        {
            RemoveStartupFiles();
            TrySetup.Lay(root, true);
            TrySetup.RegisterService("ConnectionsInsight", "Connections INSIGHT", false);
        }

        public void Dispose()
        {
            Close();
            RemoveStartupFiles();
        }

        /// <summary>Stops the form's update thread and disposes of it.</summary>
        protected void Close()
        {
            if (form == null)
                return;
            if (Field<System.Threading.Thread>("updateThread") != null)
                Call("KillUpdateThread");
            form.Dispose();
            form = null;
        }

        static void RemoveStartupFiles()
        {
            foreach (string name in StartupFiles)
                File.Delete(StartupFile(name));
            if (Directory.Exists(StartupFile("Upload")))
                Directory.Delete(StartupFile("Upload"), true);
        }

        protected static string StartupFile(string name)
        {
            return Path.Combine(Application.StartupPath, name);
        }

        protected void Open()
        {
            form = new MainForm();
            form.Show();
            Application.DoEvents();
        }

        protected T Field<T>(string name)
        {
            return (T)typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        protected void SetField(string name, object value)
        {
            typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, value);
        }

        protected object Call(string name, params object[] args)
        {
            return typeof(MainForm).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(form, args);
        }

        /// <summary>Runs a handler that takes (sender, EventArgs) with no arguments of note.</summary>
        protected void Click(string handler)
        {
            Call(handler, null, EventArgs.Empty);
        }

        /// <summary>
        /// Answers the next modal MessageForm with its default button once it shows, and returns a
        /// function that gives the messages it answered.
        /// </summary>
        protected static Func<string[]> AnswerMessages()
        {
            var answered = new System.Collections.Generic.List<string>();
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                MessageForm message = Application.OpenForms.OfType<MessageForm>().FirstOrDefault(f => f.Visible);
                if (message == null)
                    return;
                answered.Add(string.Join(" ", message.Controls.OfType<Label>().Select(l => l.Text)).Trim());
                message.DialogResult = DialogResult.OK;
            };
            timer.Start();
            return () => { timer.Stop(); return answered.ToArray(); };
        }

        protected static string Setting(string name)
        {
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Waters\Connections INSIGHT\Settings"))
                return key == null ? null : (string)key.GetValue(name);
        }

        protected static ServiceControllerStatus Status(string name)
        {
            return new ServiceController(name).Status;
        }

        protected string[] LogEvents()
        {
            return Field<ListView>("logListView").Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray();
        }
    }
}
