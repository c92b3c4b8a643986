/*
 * Supplies the harness the tests drive. Detector links two pseudo-terminals with socat, runs
 * Detector.exe under mono on one end and reads that process's log to learn which register writes
 * it received. App reaches into the WinForms main window through reflection on its fields and
 * through Program's static state. A test typically calls MainWindow, then Connect, then clicks and
 * waits, then Stop. Waiting pumps window messages because the tests run on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AtomConfigurator;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AtomConfigurator.Tests
{
    /// <summary>
    /// Starts the detector stand-in (stubs/Detector) on a pseudo-terminal pair made by socat.
    /// The program's end is /dev/ttyUSB8, so SerialPort.GetPortNames lists it.
    /// </summary>
    public sealed class Detector : IDisposable
    {
        public const string PortName = "/dev/ttyUSB8";
        public static readonly string Root = FindRoot();
        /// <summary>
        /// Each instance gets its own directory, named by a 32-hex-digit Guid, for the seed,
        /// terminal link, log, archive and firmware files; Dispose leaves it in place.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "atomtest-" + Guid.NewGuid().ToString("N"));
        public string ArchiveFile { get { return Path.Combine(Dir, "archive.bin"); } }
        public string FirmwareFile { get { return Path.Combine(Dir, "firmware.bin"); } }
        private readonly string logFile;
        private readonly Process socat, detector;

        /// <param name="seed">Lines added to the shipped seed (later lines win).</param>
        public Detector(params string[] seed)
        {
            Directory.CreateDirectory(Dir);
            string seedFile = Path.Combine(Dir, "seed.txt");
            File.WriteAllLines(seedFile, File.ReadAllLines(Path.Combine(Root, "stubs/Detector/seed.txt")).Concat(seed));
            string device = Path.Combine(Dir, "device");
            logFile = Path.Combine(Dir, "detector.log");
            // socat joins two raw, non-echoing pseudo-terminals: one linked at Dir/device for the
            // detector program, the other at PortName for the application.
            socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + device + " pty,raw,echo=0,link=" + PortName) { UseShellExecute = false });
            // The result is not checked; a link that never appears surfaces as the failed start
            // assertion below.
            Wait(() => File.Exists(device) && File.Exists(PortName), 5000);
            // The shell redirects output into the log file, and exec replaces it with mono so that
            // Kill in Dispose reaches the detector process itself.
            detector = Process.Start(new ProcessStartInfo("/bin/sh", "-c 'exec mono \"" +
                Path.Combine(Root, "stubs/Detector/bin/Debug/net48/Detector.exe") + "\" \"" + device + "\" \"" + seedFile + "\" \"" +
                ArchiveFile + "\" \"" + FirmwareFile + "\" > \"" + logFile + "\" 2>&1'") { UseShellExecute = false });
            // The detector counts as started once a log line begins with "Detector:"; the
            // assertion fails the constructor if that does not happen within 10 s.
            Wait(() => Log().Any(l => l.StartsWith("Detector:")), 10000);
            Assert.Contains(Log(), l => l.StartsWith("Detector:"));
        }

        public string[] Log()
        {
            // FileShare.ReadWrite lets the log be read while the detector still writes it, and
            // OpenOrCreate returns an empty result rather than throwing before the file exists.
            using (var fs = new FileStream(logFile, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite))
            using (var r = new StreamReader(fs))
                return r.ReadToEnd().Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>The writes the stand-in took, in order: (register, value).</summary>
        public List<Tuple<int, int>> Writes()
        {
            // Only lines of the form "W register value" count, parsed as decimal; for example "W 7
            // 155" becomes (7, 155).
            return Log().Where(l => l.StartsWith("W ")).Select(l => l.Split(' '))
                .Select(f => Tuple.Create(int.Parse(f[1]), int.Parse(f[2]))).ToList();
        }

        public void Dispose()
        {
            // The detector is stopped before socat; exceptions, such as for a process that already
            // exited, are swallowed, and each exit wait is capped at 2 s.
            foreach (Process p in new[] { detector, socat })
                try { p.Kill(); p.WaitForExit(2000); } catch (Exception) { }
        }

        private static string FindRoot()
        {
            // Walks up from the test binaries' directory until it finds the folder that holds the
            // solution file.
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "AtomConfigurator.sln")))
                dir = Path.GetDirectoryName(dir);
            return dir;
        }

        /// <summary>Waits for a condition, pumping the window messages meanwhile.</summary>
        public static bool Wait(Func<bool> condition, int timeoutMs)
        {
            Stopwatch sw = Stopwatch.StartNew();
            // An already-true condition returns at once; otherwise it is polled every 20 ms, and a
            // timeout returns false instead of throwing, so callers assert when needed.
            while (!condition())
            {
                if (sw.ElapsedMilliseconds > timeoutMs) return false;
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return true;
        }
    }

    public static class App
    {
        /// <summary>Port settings for the stand-in, saved as the settings window saves them.</summary>
        public static void UseDetectorPort(int timeoutMs = 500)
        {
            // The culture is set for the current thread and for threads created later, before the
            // settings are saved and loaded.
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("ru-RU");
            Thread.CurrentThread.CurrentCulture = CultureInfo.DefaultThreadCurrentCulture;
            Utils.structComSettings s = new Utils.structComSettings(1);
            s.sName = Detector.PortName;
            s.iTimeout_msec = (ushort)timeoutMs;
            // Saving and then loading routes the settings through the same path the settings
            // window uses.
            Utils.saveComSettings(s);
            Program.hPortSettings = Utils.loadComSettings();
            Program.createConnection(Program.hPortSettings);
            // These resets, including a fresh hAtomConfig, keep each test from seeing values left
            // by the previous one.
            ModbusLib.Modbus.AttemptsModbus = 0;
            Program.DEVICE_DISABLE_FEATURES = 0;
            Program.hAtomConfig = new Utils.structAtomConfig(1);
        }

        /// <summary>Creates and shows the main window as Program.Main does.</summary>
        /// <param name="serviceUser">Begins behind the licence check: sets the flag it sets, as the constructor does.</param>
        public static FormMainView MainWindow(bool serviceUser = false)
        {
            UseDetectorPort();
            // Clears the run flag and error count a previous test's window may have left set.
            Program.IS_RUNNING = false;
            Program.ERROR_COUNT = 0;
            Program.fWindow_Main = new FormMainView();
            if (serviceUser)
            {
                Program.fWindow_Main.FLAG_RENTARO_USER = true;
                // CreateTables is private, so it is invoked by reflection with no arguments.
                typeof(FormMainView).GetMethod("CreateTables", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Program.fWindow_Main, null);
            }
            Program.fWindow_Main.updateAdminMode();
            Program.fWindow_Main.Show();
            Application.DoEvents();
            return Program.fWindow_Main;
        }

        /// <summary>Start as the toolbar button does, then waits for the first full read.</summary>
        public static void Connect(FormMainView form)
        {
            Click(form, "tb_start");
            // On timeout, the current status text becomes the assertion's failure message.
            Assert.True(Detector.Wait(() => Program.IS_RUNNING && Status(form) == "Конфигурация обновлена", 20000), Status(form));
        }

        public static void Stop(FormMainView form)
        {
            // Clearing IS_RUNNING ends the worker; closing waits up to 10 s for backWork to go
            // idle, and clearing fWindow_Main lets the next MainWindow start fresh.
            Program.IS_RUNNING = false;
            Detector.Wait(() => !form.backWork.IsBusy, 10000);
            form.Close();
            form.Dispose();
            Program.fWindow_Main = null;
        }

        public static string Status(FormMainView form)
        {
            return Field<ToolStripStatusLabel>(form, "toolStripStatusLabel_message").Text;
        }

        public static T Field<T>(object o, string name)
        {
            // The field is looked up by exact name among public and non-public instance fields; an
            // unknown name makes GetValue fail on null.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
        }

        public static void Click(object o, string name)
        {
            object item = o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);
            // Only ToolStripItem and Button are handled; any other field type fails the cast.
            if (item is ToolStripItem) ((ToolStripItem)item).PerformClick();
            else ((Button)item).PerformClick();
            Application.DoEvents();
        }

        /// <summary>Waits until the worker has run the action and returned to the input poll.</summary>
        public static void WaitPolling(FormMainView form)
        {
            Assert.True(Detector.Wait(() => form.CURRENT_ACTION == FormMainView.eAction.READ_INPUT, 30000), form.CURRENT_ACTION.ToString());
        }

        /// <summary>Parks the worker in WAIT, as the handlers that open a window do.</summary>
        public static void Park(FormMainView form)
        {
            form.CURRENT_ACTION = FormMainView.eAction.WAIT;
            // A condition that is never true makes this a fixed 1.5 s pause that pumps messages,
            // giving the worker time to see WAIT.
            Detector.Wait(() => false, 1500);
        }

        public static string LogText(FormMainView form)
        {
            return form.textBox_logs.Text;
        }
    }
}
