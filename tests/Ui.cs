/*
 * A single background STA thread takes queued actions and runs them in order, so each Run executes
 * its body there while the calling test thread blocks until it finishes. During the body a 100 ms
 * Windows Forms timer calls Answer. Answer finds visible modal forms, records message box texts in
 * Shown, and applies the first action registered for the form's title through When, Choose or
 * Type. The timer only ticks while messages are pumped, which happens inside a modal dialog's own
 * loop or inside Pump and Wait. After the body, open forms are disposed and answers and Shown are
 * cleared for the next test.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Scan2EZTwain;

// Runs the tests' UI on one thread, answers the modal windows the program opens, and records the
// message boxes it shows.
static class Ui
{
    /// <summary>
    /// Each item is one Run body, taken in order by the single UI thread, so tests never run their
    /// UI at the same time.
    /// </summary>
    static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
    /// <summary>
    /// Title and action pairs; the first pair whose title matches a form is used once and removed,
    /// so two answers for one title serve two dialogs in order.
    /// </summary>
    static readonly List<KeyValuePair<string, Action<Form>>> answers = new List<KeyValuePair<string, Action<Form>>>();
    /// <summary>
    /// Timer ticks seen per modal form, used to delay answering each form.
    /// </summary>
    static readonly Dictionary<Form, int> ticks = new Dictionary<Form, int>();
    /// <summary>
    /// Entries read "title: text" for each message box seen, cleared at the end of each Run.
    /// </summary>
    public static readonly List<string> Shown = new List<string>();
    public static string Dir => Application.StartupPath;
    public static string Bin => AppDomain.CurrentDomain.BaseDirectory;
    public static string Pages => Path.GetFullPath(Path.Combine(Bin, "..", "..", "..", "..", "stubs", "pages"));

    /// <summary>
    /// The static constructor runs once, before the first member of Ui is used, so the folders
    /// exist and the menu files are copied before any test starts Form1.
    /// </summary>
    static Ui()
    {
        // Under dotnet test the program's folder (Application.StartupPath) is the test host's:
        // it gets the files the build puts beside the program.
        Directory.CreateDirectory(Path.Combine(Dir, "Logs"));
        Directory.CreateDirectory(Path.Combine(Dir, "Menus"));
        foreach (string file in Directory.GetFiles(Path.Combine(Bin, "Menus")))
            File.Copy(file, Path.Combine(Dir, "Menus", Path.GetFileName(file)), true);
        // The queue is never marked complete, so this loop waits for work for the life of the
        // process; IsBackground lets the process exit anyway.
        var thread = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); });
        // Windows Forms needs a single-threaded apartment for its dialogs and COM-based controls.
        thread.SetApartmentState(ApartmentState.STA);
        thread.IsBackground = true;
        thread.Start();
    }

    public static void Run(Action body)
    {
        // An exception thrown on the UI thread is caught and rethrown on the test's thread, so the
        // test fails and the worker thread keeps running.
        Exception error = null;
        var done = new ManualResetEventSlim();
        work.Add(() =>
        {
            // This timer ticks on the UI thread only when messages are pumped, which is how
            // dialogs opened inside the body get answered.
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += delegate { Answer(); };
            timer.Start();
            try { body(); } catch (Exception e) { error = e; }
            // The list is copied first because disposing a form removes it from OpenForms while it
            // is being enumerated.
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) { f.FormClosing -= CloseQuietly; f.Dispose(); }
            timer.Dispose();
            answers.Clear();
            Shown.Clear();
            done.Set();
        });
        done.Wait();
        // The UI thread's exception is kept as InnerException.
        if (error != null) throw new Exception("on the UI thread", error);
    }

    static void CloseQuietly(object sender, FormClosingEventArgs e) { }

    public static void When(string title, Action<Form> act) => answers.Add(new KeyValuePair<string, Action<Form>>(title, act));

    public static void Choose(string title, string file) => When(title, f =>
    {
        // In a file dialog the editable combo box is the file name field; the name typed there is
        // then confirmed with Open or Save.
        All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
        All(f).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
    });

    public static void Type(string title, string text) => When(title, f =>
    {
        All(f).OfType<TextBox>().First().Text = text;
        // Setting DialogResult on a modal form closes it with that result.
        f.DialogResult = DialogResult.OK;
    });

    static void Answer()
    {
        foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
        {
            if (!f.Visible || !f.Modal) continue;
            // With the 100 ms interval, the tenth tick comes about one second after the form is
            // first seen.
            ticks[f] = ticks.TryGetValue(f, out int n) ? n + 1 : 1;
            if (ticks[f] < 10) continue; // Mono's file dialog must finish its thumbnails first
            int i = answers.FindIndex(a => a.Key == f.Text);
            // The message box text is read from a private field of the message box form, and it is
            // recorded on every tick while the box stays open.
            if (f.GetType().Name == "MessageBoxForm")
                Shown.Add(f.Text + ": " + f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
            if (i >= 0)
            {
                Action<Form> act = answers[i].Value;
                answers.RemoveAt(i);
                act(f);
            }
            else if (f.GetType().Name == "MessageBoxForm")
                f.DialogResult = DialogResult.OK;
        }
    }

    /// <summary>
    /// Runs on the UI thread, so DoEvents lets the answer timer tick and lets the program work
    /// while the test waits; after ms milliseconds (30 s by default) it throws.
    /// </summary>
    public static void Pump(Func<bool> until, int ms = 30000)
    {
        var end = DateTime.Now.AddMilliseconds(ms);
        while (!until())
        {
            if (DateTime.Now > end) throw new TimeoutException("the UI did not reach the state awaited");
            Application.DoEvents();
            Thread.Sleep(20);
        }
    }

    /// <summary>
    /// Pumps instead of sleeping, so dialogs are still answered during the pause.
    /// </summary>
    public static void Wait(int ms) { var end = DateTime.Now.AddMilliseconds(ms); Pump(() => DateTime.Now > end); }

    /// <summary>
    /// Depth first: each control is yielded before its children.
    /// </summary>
    public static IEnumerable<Control> All(Control c) { foreach (Control x in c.Controls) { yield return x; foreach (Control y in All(x)) yield return y; } }

    /// <summary>
    /// GetField returns null for an unknown name, so a misspelled field fails here with a
    /// NullReferenceException.
    /// </summary>
    public static T Get<T>(object o, string name) =>
        (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);

    public static object Call(object o, string name, params object[] args) =>
        o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(o, args);

    /// <summary>
    /// First throws if no button carries exactly this text.
    /// </summary>
    public static Button Button(Control c, string text) => All(c).OfType<Button>().First(b => b.Text == text);

    // Clicks an entry of one of the Flash menu bars of Form1
    public static void Menu(Form1 form, string bar, string entry) => Button(Get<Control>(form, bar), entry).PerformClick();

    // Slides a panel out through the top menu, as a user would
    public static Form Panel(Form1 form, string entry)
    {
        Menu(form, "axShockwaveFlash2", entry);
        Form panel = null;
        // The panel is taken to be the first visible form owned by Form1; the pause after it gives
        // the slide time to end.
        Pump(() => (panel = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Owner == form && f.Visible)) != null);
        Wait(1000);
        return panel;
    }

    // Form1 started as Main starts it, with its home folder in a new folder
    public static Form1 Start(string home = null)
    {
        home = home ?? NewFolder("home");
        // Overwriting the config files before each start undoes changes a previous test made to
        // them.
        foreach (string file in Directory.GetFiles(Bin, "*safs_config.xml"))
            File.Copy(file, Path.Combine(Dir, Path.GetFileName(file)), true);
        // Set before Form1 is constructed, so the form starts with this folder as its home.
        Scan2EZTwain.Properties.Settings.Default.ScanPath_Int = home;
        var form = new Form1();
        form.Show();
        Pump(() => form.Visible);
        Application.DoEvents();
        return form;
    }

    public static string NewFolder(string name)
    {
        // For example s2o_home_ followed by the first 8 hex digits of a new GUID, so each call
        // gives a fresh folder.
        string dir = Path.Combine(Path.GetTempPath(), "s2o_" + name + "_" + Guid.NewGuid().ToString("N").Substring(0, 8));
        Directory.CreateDirectory(dir);
        return dir;
    }
}
