using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Starts the web service stand-in on a free port of 127.0.0.1 and points settings.xml at it.
    /// </summary>
    public sealed class WebService : IDisposable
    {
        public const string User = "merchant", Password = "secret";
        public readonly string Url, KeepDir, OrdersFile;
        private readonly Process process;

        public WebService()
        {
            int port = Harness.FreePort();
            string dir = Path.Combine(Path.GetTempPath(), "ws" + Guid.NewGuid().ToString("N"));
            KeepDir = Path.Combine(dir, "received");
            OrdersFile = Path.Combine(dir, "orders.xml");
            Directory.CreateDirectory(dir);
            Url = "http://127.0.0.1:" + port + "/";
            process = Process.Start(new ProcessStartInfo("mono",
                string.Join(" ", Path.Combine(Application.StartupPath, "LorriZoServiceStub.exe"), port.ToString(), User, Password, OrdersFile, KeepDir))
            { UseShellExecute = false, RedirectStandardOutput = true });
            process.StandardOutput.ReadLine();
            Settings.Use("settings.xml");
            SignIn();
        }

        /// <summary>Writes the login and the service's URL into the current settings file.</summary>
        public void SignIn()
        {
            CriptedLocal.AppSettings["userName"] = User;
            CriptedLocal.AppSettings["password"] = Password;
            CriptedLocal.AppSettings["webServiceURL"] = Url;
        }

        /// <summary>What the service was sent, as "Method: payload", in order.</summary>
        public List<string> Received()
        {
            List<string> calls = new List<string>();
            string[] files = Directory.GetFiles(KeepDir);
            Array.Sort(files, (a, b) => int.Parse(Path.GetFileName(a).Split('-')[0]).CompareTo(int.Parse(Path.GetFileName(b).Split('-')[0])));
            foreach (string file in files)
                calls.Add(Path.GetFileNameWithoutExtension(file).Split('-')[1] + ": " + File.ReadAllText(file));
            return calls;
        }

        public void Dispose()
        {
            process.Kill();
        }
    }

    /// <summary>What the tests share to reach into the windows and wait on them.</summary>
    public static class Harness
    {
        /// <summary>A port of 127.0.0.1 that nothing listens on.</summary>
        public static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>A private instance field, such as a window's control.</summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>Pumps the window messages until done holds or the time is up; gives done's last answer.</summary>
        public static bool WaitFor(Func<bool> done, int seconds = 60)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return done();
        }

        /// <summary>Starts the Events folder afresh and empty.</summary>
        public static void ClearEvents()
        {
            string events = Path.Combine(Application.StartupPath, "Events");
            if (Directory.Exists(events)) Directory.Delete(events, true);
            Directory.CreateDirectory(events);
        }
    }

    public static class Settings
    {
        /// <summary>Starts the given settings file afresh with the key/value pairs.</summary>
        public static void Use(string file, params string[] pairs)
        {
            CriptedLocal.file = file;
            File.Delete(Path.Combine(Application.StartupPath, file));
            for (int i = 0; i < pairs.Length; i += 2)
                CriptedLocal.AppSettings[pairs[i]] = pairs[i + 1];
        }
    }

    /// <summary>
    /// Answers the windows a job opens: every open form whose title matches is handed to the
    /// action (and its text recorded) while the job runs.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        public readonly List<string> Seen = new List<string>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };

        public Dialogs(Func<Form, bool> handle)
        {
            timer.Tick += (s, e) =>
            {
                foreach (Form form in new List<Form>(OpenForms()))
                    if (form.Visible && handle(form))
                    {
                        Seen.Add(form.Text + ": " + AllText(form));
                    }
            };
            timer.Start();
        }

        /// <summary>Closes every message box, recording its text.</summary>
        public static Dialogs CloseMessageBoxes()
        {
            return new Dialogs(f => { if (f.GetType().Name != "MessageBoxForm") return false; f.Close(); return true; });
        }

        public static IEnumerable<Form> OpenForms()
        {
            foreach (Form f in Application.OpenForms) yield return f;
        }

        public static string AllText(Control control)
        {
            System.Reflection.FieldInfo message = control.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            if (message != null) return (string)message.GetValue(control);
            string text = control is Form ? "" : control.Text + " ";
            foreach (Control child in control.Controls) text += AllText(child);
            return text;
        }

        public void Dispose()
        {
            timer.Stop();
        }
    }
}

namespace Tests
{
    /// <summary>
    /// A QuickBooks company file in a temporary folder, named by the companyDataName setting, and
    /// the plug-in loaded from Plugins/ as the program loads it, over a fresh QBData database.
    /// </summary>
    public sealed class Company
    {
        public readonly string Path = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "company" + Guid.NewGuid().ToString("N") + ".xml");
        public readonly PluginManager.IPlugin Plugin;
        public readonly RichTextBox Status = new RichTextBox();

        public Company(string records)
        {
            File.WriteAllText(Path, "<QBCompany>" + records + "</QBCompany>");
            Settings.Use("settings.xml", "companyDataName", Path);
            File.Delete(System.IO.Path.Combine(Application.StartupPath, "Plugins", "QBData.mdb"));
            System.Collections.ArrayList names, locations;
            PluginManager.pluginManager.detectPlugins(out names, out locations);
            Plugin = (PluginManager.IPlugin)Activator.CreateInstanceFrom((string)locations[0], "POS2NetPlugin.Plugin").Unwrap();
            PluginManager.pluginManager.loadedPlugin = Plugin;
            Plugin.setSatusBox(Status);
        }

        public static string Item(string id, string name, string price, params string[] extensions)
        {
            string ext = "";
            for (int i = 0; i < extensions.Length; i += 2)
                ext += "<DataExtRet><OwnerID>{E32333B4-EC34-4ff6-A36A-9071D2511FD9}</OwnerID><DataExtName>" + extensions[i] +
                    "</DataExtName><DataExtType>STR255TYPE</DataExtType><DataExtValue>" + extensions[i + 1] + "</DataExtValue></DataExtRet>";
            return "<ItemInventoryRet><ListID>" + id + "</ListID><Name>" + name + "</Name><FullName>" + name + "</FullName><SalesPrice>" +
                price + "</SalesPrice><QuantityOnHand>5</QuantityOnHand>" + ext + "</ItemInventoryRet>";
        }

        public System.Xml.XmlDocument Load()
        {
            System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
            doc.Load(Path);
            return doc;
        }
    }
}
