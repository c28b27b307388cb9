using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using TalreTo.bean;
using Xunit;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>
    /// What every test shares: a home of its own for the client's files, the document-server
    /// stand-in on a free loopback port, and a way to answer the dialogs the code shows.
    /// </summary>
    public static class Env
    {
        public const string ApiKey = "key-user1";
        public const string OtherApiKey = "key-user2";
        public static readonly string Home = Path.Combine(Path.GetTempPath(), "solvivo-tests-" + Guid.NewGuid().ToString("N"));

        static Env()
        {
            Directory.CreateDirectory(Home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Home, "data"));
        }

        public static void Init() { }

        /// <summary>A new server seeded with the given files (name, text) in the default workspace.</summary>
        public static SolviVoServer.Server StartServer(params string[] seedNamesAndTexts)
        {
            Init();
            // Each server numbers its documents from the same start: forget documents an earlier test left open.
            typeof(TalreTo.config.DocumentMemCache).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            string seed = Path.Combine(Home, "seed-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(seed);
            for (int i = 0; i + 1 < seedNamesAndTexts.Length; i += 2)
            {
                string path = Path.Combine(seed, seedNamesAndTexts[i]);
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                File.WriteAllText(path, seedNamesAndTexts[i + 1]);
            }
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            SolviVoServer.Server server = new SolviVoServer.Server(port, new[] { ApiKey, OtherApiKey }, seed);
            server.Start();
            return server;
        }

        public static LDAccount Account(SolviVoServer.Server server, string apiKey = ApiKey)
        {
            return new LDAccount { Uri = server.BaseUrl, ApiKey = apiKey, Language = "en" };
        }

        public static SolviVoServer.Document Doc(SolviVoServer.Server server, string fileName)
        {
            return server.Store.Documents.Values.Single(d => d.FileName == fileName);
        }
    }

    /// <summary>
    /// Runs code that shows modal dialogs and answers each one as it appears: message boxes by
    /// the button whose result the answer names, other dialogs through the given callback.
    /// </summary>
    public class Dialogs
    {
        public readonly List<string> Messages = new List<string>();
        private readonly Queue<object> answers;
        private readonly HashSet<Form> seen = new HashSet<Form>();
        private readonly HashSet<Form> initial = new HashSet<Form>();
        private bool busy;
        private Form waiting;
        private DateTime waitingSince;

        public Dialogs(params object[] answers)
        {
            this.answers = new Queue<object>(answers);
        }

        /// <summary>Runs the action with the answers queued: a DialogResult for a message box, an Action&lt;Form&gt; for a dialog.</summary>
        public static Dialogs Run(Action action, params object[] answers)
        {
            Dialogs dialogs = new Dialogs(answers);
            foreach (Form open in Application.OpenForms)
                if (open.Visible)
                    dialogs.initial.Add(open);
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) => dialogs.Answer();
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                timer.Stop();
                timer.Dispose();
            }
            return dialogs;
        }

        private void Answer()
        {
            List<Form> forms = Application.OpenForms.Cast<Form>().Where(f => f.Visible && !initial.Contains(f)).ToList();
            foreach (Form form in forms)
            {
                FieldInfo text = MessageText(form);
                if (text == null || seen.Contains(form))
                    continue;
                seen.Add(form);
                Messages.Add((string)text.GetValue(form));
                DialogResult result = answers.Count > 0 && answers.Peek() is DialogResult ? (DialogResult)answers.Dequeue() : DialogResult.OK;
                form.BeginInvoke((Action)(() => form.DialogResult = result));
                return;
            }
            Form top = forms.LastOrDefault(f => MessageText(f) == null);
            if (busy || top == null)
                return;
            if (answers.Count == 0 || !(answers.Peek() is Action<Form>))
            {
                // A dialog nobody is to answer: cancel it after a while, so the test fails instead of waiting forever.
                if (top != waiting)
                {
                    waiting = top;
                    waitingSince = DateTime.Now;
                }
                else if (DateTime.Now - waitingSince > TimeSpan.FromSeconds(10))
                {
                    top.BeginInvoke((Action)(() => top.DialogResult = DialogResult.Cancel));
                }
                return;
            }
            Action<Form> answer = (Action<Form>)answers.Dequeue();
            busy = true;
            top.BeginInvoke((Action)(() =>
            {
                try { answer(top); }
                finally { busy = false; }
            }));
        }

        private static FieldInfo MessageText(Form form)
        {
            return form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>A click (or double click) of the user on a row of a grid.</summary>
        public static void ClickRow(DataGridView grid, int row, bool twice = false, MouseButtons button = MouseButtons.Left)
        {
            grid.ClearSelection();
            grid.Rows[row].Selected = true;
            grid.CurrentCell = grid.Rows[row].Cells[1];
            var args = new DataGridViewCellMouseEventArgs(1, row, 1, 1, new MouseEventArgs(button, twice ? 2 : 1, 1, 1, 0));
            typeof(DataGridView).GetMethod(twice ? "OnCellMouseDoubleClick" : "OnCellMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { args });
        }

        /// <summary>Types the text into the dialog's box named textBox and presses OK.</summary>
        public static Action<Form> Input(string text)
        {
            return form =>
            {
                Find<TextBox>(form, "textBox").Text = text;
                Find<Button>(form, "okButton").PerformClick();
            };
        }
    }
}

namespace Tests
{
    public static class Office
    {
        /// <summary>Forgets the host applications OfficeDocumentHelper was given by an earlier test.</summary>
        public static void ResetHelper()
        {
            foreach (string field in new[] { "_excelApp", "_ppApp", "_wordApp", "_visioApp", "_projectApp" })
                typeof(TalreTo.OfficeDocumentHelper).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        public static string TempFile(string name, string text)
        {
            string folder = Path.Combine(Env.Home, Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, text);
            return path;
        }
    }
}
