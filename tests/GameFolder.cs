using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

// The programs work in the current directory, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace re1rnd.Tests
{
    /// <summary>
    /// Each test lays the stand-in game folder (stubs/make-game-folder.sh) into a fresh temporary
    /// folder and works in the randomizer's folder inside it, where the programs are started from.
    /// </summary>
    public abstract class GameFolder : IDisposable
    {
        readonly string root = Path.Combine(Path.GetTempPath(), "re1rnd-" + Guid.NewGuid().ToString("N"));

        [DllImport("libX11.so.6")] static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11.so.6")] static extern int XCloseDisplay(IntPtr display);

        /// <summary>
        /// The X server now and then refuses a connection, and Mono's Windows Forms tries only
        /// once for the whole process. So the display is tried here until it answers, and Windows
        /// Forms connects while that connection is held.
        /// </summary>
        static GameFolder()
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            for (int i = 0; i < 50 && display == IntPtr.Zero; i++)
            {
                System.Threading.Thread.Sleep(100);
                display = XOpenDisplay(IntPtr.Zero);
            }
            new Control().Dispose();
            if (display != IntPtr.Zero)
                XCloseDisplay(display);
        }

        protected GameFolder()
        {
            string repo = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(repo, "stubs", "make-game-folder.sh")))
                repo = Path.GetDirectoryName(repo.TrimEnd('/'));
            Bash("\"" + repo + "/stubs/make-game-folder.sh\" \"" + root + "\"");
            Environment.CurrentDirectory = Path.Combine(root, "rnd");
        }

        public void Dispose()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                f.Dispose();
            Environment.CurrentDirectory = Path.GetTempPath();
            Bash("rm -rf \"" + root + "\"");
        }

        static void Bash(string command)
        {
            using (var p = Process.Start(new ProcessStartInfo("bash", "-c '" + command + "'") { UseShellExecute = false }))
                p.WaitForExit();
        }

        /// <summary>The program's window, shown as at its start.</summary>
        protected static Form Open(string program)
        {
            Form form = program == "C" ? (Form)new re1rndC.MainForm() : new re1rndJ.MainForm();
            form.Show();
            return form;
        }

        protected static CheckBox Box(Form form, string text)
        {
            return form.Controls.OfType<CheckBox>().Single(c => c.Text == text);
        }

        protected static readonly string[] Swaps = { "Swap Enemies", "Swap Items", "Swap NPCs", "Swap Dialogs", "Swap Music" };

        /// <summary>Ticks the swap boxes named and unticks the others.</summary>
        protected static void Tick(Form form, params string[] boxes)
        {
            foreach (string s in Swaps)
                Box(form, s).Checked = boxes.Contains(s);
        }

        /// <summary>
        /// Runs the action and returns the text of every message box that shows meanwhile, closing
        /// each one as a user would.
        /// </summary>
        protected static List<string> Shows(Action action)
        {
            var seen = new List<string>();
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    {
                        // Mono's message box paints its text itself, so no control holds it.
                        seen.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(box));
                        box.Close();
                    }
                };
                timer.Start();
                action();
                // Application.Exit, on an error, leaves a quit message that would end the next
                // message box at once; this takes it.
                Application.DoEvents();
            }
            return seen;
        }

        /// <summary>Clicks Generate Seed and returns the messages shown.</summary>
        protected static List<string> Click(Form form)
        {
            return Shows(((Button)form.Controls["button1"]).PerformClick);
        }

        /// <summary>Opens the program, ticks the boxes named, clicks Generate Seed.</summary>
        protected static List<string> Generate(string program, params string[] boxes)
        {
            Form form = Open(program);
            Tick(form, boxes);
            return Click(form);
        }

        protected static string Log()
        {
            return File.ReadAllText(Directory.GetFiles(".", "SeedLog-*.txt").Single());
        }

        protected static byte[] Bytes(string path)
        {
            return File.ReadAllBytes(path);
        }

        /// <summary>Every file in the folders named, by path, with a hash of its bytes.</summary>
        protected static Dictionary<string, string> Snapshot(params string[] folders)
        {
            using (var md5 = System.Security.Cryptography.MD5.Create())
                return folders.SelectMany(d => Directory.GetFiles(d))
                    .ToDictionary(f => f, f => Convert.ToBase64String(md5.ComputeHash(File.ReadAllBytes(f))));
        }
    }
}
