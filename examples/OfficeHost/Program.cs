// The host's part, as Office plays it: makes a stand-in Word, Excel or PowerPoint, creates the
// add-in by its ProgId, registers and connects it, shows its ribbon buttons and passes their
// clicks, opens, edits, saves and closes documents as a user would, and disconnects the add-in
// when closed.
//   mono OfficeHost.exe Word|Excel|PowerPoint [file]
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using AddinExpress.MSO;
using OfficeStub;
using Word = Microsoft.Office.Interop.Word;
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;

namespace OfficeHost
{
    public static class Program
    {
        [STAThread]
        public static int Main(string[] args)
        {
            string host = args.Length > 0 ? args[0] : "Word";
            HostApplication app;
            ADXRibbons ribbon;
            switch (host)
            {
                case "Word": app = new Word.Application(); ribbon = ADXRibbons.msrWordDocument; break;
                case "Excel": app = new Excel.Application(); ribbon = ADXRibbons.msrExcelWorkbook; break;
                case "PowerPoint": app = new PowerPoint.Application(); ribbon = ADXRibbons.msrPowerPointPresentation; break;
                default: Console.Error.WriteLine("usage: OfficeHost.exe Word|Excel|PowerPoint [file]"); return 1;
            }

            // Finds the type in the add-in's assembly whose ProgIdAttribute value is
            // "DorneVo.AddinModule", the way a ProgId resolves to a class; First throws if no type
            // matches, and that ends the program.
            Type moduleType = typeof(DorneVo.AddinModule).Assembly.GetTypes().First(t => ((ProgIdAttribute)Attribute.GetCustomAttribute(t, typeof(ProgIdAttribute)))?.Value == "DorneVo.AddinModule");
            // Invokes the module's public static method marked with ComRegisterFunctionAttribute,
            // with a null target and the module type as its argument, so registration runs before
            // any instance exists.
            moduleType.GetMethods(BindingFlags.Public | BindingFlags.Static).First(m => m.IsDefined(typeof(ComRegisterFunctionAttribute))).Invoke(null, new object[] { moduleType });
            ADXAddinModule module = (ADXAddinModule)Activator.CreateInstance(moduleType);
            // Connects before any file from the command line is opened, so the add-in is already
            // attached when that first document opens.
            module.ConnectToHost(app, "Microsoft " + host);
            if (args.Length > 1) Open(app, args[1]);

            // The button list is taken once, after connecting; the numbers the user types later
            // index into this list from 1.
            var buttons = module.RibbonButtons(ribbon).ToList();
            Console.WriteLine("Microsoft " + host + " (stand-in) with the add-in " + module.AddinName + ". Ribbon:");
            // Ampersands are dropped from captions for display, so "&Save" is listed as "Save".
            Console.WriteLine(string.Join("  ", buttons.Select((b, i) => (i + 1) + " " + b.Caption.Replace("&", ""))));
            Console.WriteLine("Click a button by its number, or: open FILE, type TEXT, save, close, show, quit");
            // The loop ends on "quit" or when Prompt returns null at end of input; either way the
            // add-in is then disconnected.
            for (string line = Prompt(); line != null && line != "quit"; line = Prompt())
            {
                // Splits into at most two parts, so "type hello world" keeps "hello world" whole
                // as the text.
                string[] word = line.Split(new[] { ' ' }, 2);
                // Looked up before each command; when it is null, every document command falls
                // through to "?".
                FileDocument active = Active(app);
                int index;
                try
                {
                    // Only a number from 1 to the button count clicks; "0" or a larger number
                    // falls through the other branches and prints "?".
                    if (int.TryParse(line, out index) && index > 0 && index <= buttons.Count) buttons[index - 1].Click();
                    else if (word[0] == "open" && word.Length > 1) Open(app, word[1]);
                    else if (word[0] == "type" && active != null) active.AppendText(word.Length > 1 ? word[1] : "");
                    else if (word[0] == "save" && active != null) active.Save();
                    else if (word[0] == "close" && active != null) Console.WriteLine(active.CloseDocument() ? "closed" : "still open");
                    else if (word[0] == "show" && active != null) Console.WriteLine(active.FullName + (active.Saved ? "" : " (changed)") + ": " + active.Text);
                    else Console.WriteLine("?");
                }
                catch (Exception e)
                {
                    // A failing command, including a button's click handler, only prints its
                    // message, and the loop goes on.
                    Console.WriteLine(e.Message);
                }
            }
            module.DisconnectFromHost();
            return 0;
        }

        /// <summary>
        /// Holds trimmed console lines from the reader thread until Prompt takes them.
        /// </summary>
        private static readonly System.Collections.Concurrent.BlockingCollection<string> input = new System.Collections.Concurrent.BlockingCollection<string>();

        /// <summary>Waits for the user's next line while the host's window messages keep flowing, as in Office.</summary>
        private static string Prompt()
        {
            // The reader thread starts on the first call; the null check on reader keeps it to one
            // thread.
            if (input.Count == 0 && !input.IsAddingCompleted && reader == null)
            {
                reader = new System.Threading.Thread(() =>
                {
                    for (string line; (line = Console.ReadLine()) != null;) input.Add(line.Trim());
                    input.CompleteAdding();
                }) { IsBackground = true };
                reader.Start();
            }
            Console.Write("> ");
            string next;
            // Waits at most 50 ms per try and pumps window messages between tries; null is
            // returned only once input is complete and every queued line is taken.
            while (!input.TryTake(out next, 50))
            {
                if (input.IsCompleted) return null;
                System.Windows.Forms.Application.DoEvents();
            }
            return next;
        }

        /// <summary>
        /// Assigned once, by the first call to Prompt.
        /// </summary>
        private static System.Threading.Thread reader;

        private static FileDocument Active(HostApplication app)
        {
            try
            {
                // When no document is open, ActiveDocument throws a COMException, which is turned
                // into null here.
                if (app is Word.Application) return ((Word.Application)app).ActiveDocument;
            }
            catch (COMException)
            {
                return null;
            }
            if (app is Excel.Application) return ((Excel.Application)app).ActiveWorkbook;
            // Any app that is neither Word nor Excel is treated as PowerPoint; Main only ever
            // creates one of these three.
            return ((PowerPoint.Application)app).ActivePresentation;
        }

        private static void Open(HostApplication app, string path)
        {
            // Word's Open takes its parameters by ref as objects, so the path and Missing.Value
            // are boxed, and Missing leaves every option at its default.
            object file = path, missing = Missing.Value;
            if (app is Word.Application) ((Word.Application)app).Documents.Open(ref file, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing, ref missing);
            else if (app is Excel.Application) ((Excel.Application)app).Workbooks.Open(path, null, null, null, null, null, null, null, null, null, null, null, null, null, null);
            else ((PowerPoint.Application)app).Presentations.Open(path, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoFalse, Microsoft.Office.Core.MsoTriState.msoTrue);
        }
    }
}
