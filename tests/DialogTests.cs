/*
 * Drives the main form's left and top menus through the Ui helper and checks the dialogs they
 * open, the settings they store, the search log, the login and exit paths and the e-mail form.
 * Each test runs its body inside Ui.Run and gets the main form from Ui.Start, given a home folder
 * where the test needs one. A dialog is handled by registering a callback with Ui.When under its
 * title before the click that opens it. Settings.Default is shared state: a test sets values
 * before Ui.Start so the form shows them, and the settings test puts Lang_Int back to eng and
 * saves after changing it.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Scan2EZTwain;
using Scan2EZTwain.Properties;
using Xunit;

public class DialogTests
{
    // Clicks a left menu entry and hands the dialog it opens to check, then closes it
    static void Left(Form1 form, string entry, string dialog, Action<Form> check)
    {
        // The check runs inside try/finally so the dialog is closed even when an assertion throws;
        // without it a failed check would leave the dialog open.
        Ui.When(dialog, f => { try { check(f); } finally { f.Close(); } });
        Ui.Menu(form, "axShockwaveFlash1", entry);
    }

    /// <summary>
    /// Get&lt;Control&gt; is enough whatever the control's type, since Text is defined on Control.
    /// </summary>
    static string Text(Form f, string name) => Ui.Get<Control>(f, name).Text;

    [Fact]
    public void TemplatesShowsTheVersionsAndCounts()
    {
        Ui.Run(() =>
        {
            // SC_Int is what the scan count box shows, so setting it to 7 before the form starts
            // is what the third assertion checks.
            Settings.Default.SC_Int = "7";
            Form1 form = Ui.Start();
            Left(form, "Templates", "Please Wait", f =>
            {
                Assert.Equal("Scan2Office", Text(f, "current_app_text_box"));
                Assert.Equal("1.0 R:1 - B:0", Text(f, "app_version_text_box"));
                Assert.Equal("7", Text(f, "scan_count_text_box"));
            });
            // Read after Left has returned and the dialog is closed, so this is the text the
            // Templates click left on the main form's result label.
            Assert.Equal("The Left Menu - Templates menu was clicked", Ui.Get<Label>(form, "lbl_Result").Text);
        });
    }

    [Fact]
    public void MyAccountShowsTheSignedInAccount()
    {
        Ui.Run(() =>
        {
            Form1 form = Ui.Start();
            Left(form, "My Account", "My Account", f =>
            {
                Assert.Equal("user@docvendor.example", Text(f, "email_text_box"));
                Assert.Equal("0", Text(f, "orders_text_box"));
                Assert.Equal("5", Text(f, "trial_text_box"));
                // Of the account fields, only the uploads box is checked to be read-only.
                Assert.True(Ui.Get<TextBox>(f, "uploads_text_box").ReadOnly);
            });
        });
    }

    [Fact]
    public void IndexDataFindsTheIndexedImagesAndLogsEachSearch()
    {
        Ui.Run(() =>
        {
            string home = Ui.NewFolder("home");
            Directory.CreateDirectory(Path.Combine(home, "Job"));
            // Two index files: a.tif.idx one folder down holding INVOICE, and b.tif.idx at the top
            // holding only Customer.
            File.WriteAllLines(Path.Combine(home, "Job", "a.tif.idx"), new[] { "INVOICE", "Total" });
            File.WriteAllLines(Path.Combine(home, "b.tif.idx"), new[] { "Customer" });
            Form1 form = Ui.Start(home);
            Left(form, "Index Data", "Index Search", f =>
            {
                Ui.Get<TextBox>(f, "search_text_box").Text = "invoice";
                Ui.Get<Button>(f, "btn_Search").PerformClick();
                // The lower-case term still finds INVOICE, the search reaches into the Job
                // subfolder, and the result is the image path with .idx dropped.
                Assert.Equal(new object[] { Path.Combine(home, "Job", "a.tif") }, Ui.Get<ListBox>(f, "results_list_box").Items.Cast<object>());
                Ui.Get<TextBox>(f, "search_text_box").Text = "nowhere";
                Ui.Get<Button>(f, "btn_Search").PerformClick();
                // A term in no index leaves the list empty, so a second search replaces the
                // earlier results instead of adding to them.
                Assert.Empty(Ui.Get<ListBox>(f, "results_list_box").Items);
            });
            // Each search appends a line with its term, folder and count to the search log named
            // after the signed-in account, read here after the dialog has closed.
            string log = File.ReadAllText(Path.Combine(Ui.Dir, "Logs", "Search_Log_user@docvendor.example.log"));
            Assert.Contains("Search: invoice in " + home + ", 1 found", log);
            Assert.Contains("Search: nowhere in " + home + ", 0 found", log);
        });
    }

    [Fact]
    public void SettingsShowTheNamesAndStoreTheValuesForTheJobs()
    {
        Ui.Run(() =>
        {
            // Set before start so the dialog's colour box opens on Gray Scale.
            Settings.Default.Colour = "Gray Scale";
            Form1 form = Ui.Start();
            // This callback runs when the OCR panel's OCR Settings button opens the dialog below;
            // it changes three fields and saves.
            Ui.When("Scan & OCR Settings", f =>
            {
                Assert.Equal("Gray Scale", Text(f, "colour"));
                Ui.Get<ComboBox>(f, "colour").Text = "Black & White";
                Ui.Get<ComboBox>(f, "txtLang").Text = "German";
                Ui.Get<TextBox>(f, "home_text_box").Text = "/tmp/scans";
                Ui.Get<Button>(f, "btn_Save").PerformClick();
            });
            Ui.Button(Ui.Panel(form, "OCR"), "OCR Settings").PerformClick();
            // Saving stores both the names and their codes: Black & White becomes Colour_Int 0,
            // German becomes Lang_Int deu, and the home path goes to ScanPath_Int.
            Assert.Equal(new[] { "Black & White", "0", "German", "deu", "/tmp/scans" },
                new[] { Settings.Default.Colour, Settings.Default.Colour_Int, Settings.Default.Lang, Settings.Default.Lang_Int, Settings.Default.ScanPath_Int });
            // The main form's own colour, txtLang and txtPath boxes take the codes and the path,
            // not the shown names.
            Assert.Equal("0", Ui.Get<TextBox>(form, "colour").Text);
            Assert.Equal("deu", Ui.Get<TextBox>(form, "txtLang").Text);
            Assert.Equal("/tmp/scans", Ui.Get<TextBox>(form, "txtPath").Text);
            // Saved settings outlast this test, so the language code is put back to eng and saved.
            Settings.Default.Lang_Int = "eng";
            Settings.Default.Save();
        });
    }

    [Fact]
    public void UpdatesAndHelpGuideHandTheirAddressToProcessStart()
    {
        Ui.Run(() =>
        {
            Form1 form = Ui.Start();
            // With the prompt cancelled, the Updates click returns without throwing and the main
            // form stays visible.
            Ui.When("You are currently logged in: ", f => f.DialogResult = DialogResult.Cancel);
            Ui.Menu(form, "axShockwaveFlash1", "Updates");
            Assert.True(form.Visible);
            Ui.When("You are currently logged in: ", f => f.DialogResult = DialogResult.OK);
            // With OK the Win32Exception escaping the click is what shows the address reached
            // Process.Start.
            Assert.Throws<Win32Exception>(() => Ui.Menu(form, "axShockwaveFlash1", "Updates"));
            Assert.Throws<Win32Exception>(() => Ui.Menu(form, "axShockwaveFlash1", "Help Guide"));
        });
    }

    [Fact]
    public void LoginCancelledStays()
    {
        Ui.Run(() =>
        {
            Form1 form = Ui.Start();
            Ui.When("You are currently logged in: ", f => f.DialogResult = DialogResult.Cancel);
            Ui.Menu(form, "axShockwaveFlash2", "Login");
            Assert.True(form.Visible);
            // Cancelling login leaves the sign-in file in Ui.Dir in place; MenuTests shows it gone
            // once the main form has closed.
            Assert.True(File.Exists(Path.Combine(Ui.Dir, "web_safs_config.xml")));
        });
    }

    [Fact]
    public void ExitSavesTheSettingsAndEndsTheProgram()
    {
        Ui.Run(() =>
        {
            Form1 form = Ui.Start();
            // The path is typed into the form just before Exit, so the assertion sees Exit saving
            // the current text rather than a stored value.
            Ui.Get<TextBox>(form, "txtPath").Text = "/tmp/exit_home";
            Ui.Menu(form, "axShockwaveFlash2", "Exit");
            // Ui.Pump waits until the form is hidden before the saved setting is read.
            Ui.Pump(() => !form.Visible);
            Assert.Equal("/tmp/exit_home", Settings.Default.ScanPath_Int);
        });
    }

    [Fact]
    public void EmailSendsOnlyWithSubjectAndAddressAndSkipsAFailedAttachment()
    {
        Ui.Run(() =>
        {
            string outbox = Ui.NewFolder("outbox");
            // Sent mail is written to this folder as .eml files, which is what the asserts further
            // down read.
            Environment.SetEnvironmentVariable("MAPI_OUTBOX", outbox);
            string page = Path.Combine(Ui.Pages, "page1.png");
            var email = new Email(Ui.Start());
            email.Show();
            Button send = Ui.Get<Button>(email, "btnSend");
            Ui.Get<TextBox>(email, "edtSubject").Text = "Scans";
            // Send stays disabled with the subject alone; it is enabled only once an address is
            // filled too.
            Assert.False(send.Enabled);
            Ui.Get<TextBox>(email, "emailaddr_txt").Text = "office";
            Assert.True(send.Enabled);
            // The second attachment path does not exist, so attaching it fails.
            Ui.Get<ListBox>(email, "att_name_ListBox2").Items.AddRange(new object[] { page, Ui.Pages + @"\gone.tif" });
            send.PerformClick(); // an address the mail client cannot resolve: nothing is sent
            Assert.Empty(Directory.GetFiles(outbox));
            // The failed send leaves the e-mail form open.
            Assert.True(email.Visible);
            Ui.Get<TextBox>(email, "emailaddr_txt").Text = "office@docvendor.example";
            send.PerformClick();
            // The missing file is reported by the part of its path from the last backslash on, and
            // the mail still goes out with the other page.
            Assert.Contains(Ui.Shown, s => s.Contains("Cannot attach the selected file: \\gone.tif."));
            // Single() fails the test unless exactly one message was written, so the failed send
            // must have left nothing.
            string eml = File.ReadAllText(Directory.GetFiles(outbox, "*.eml").Single());
            Assert.Contains("Subject: Scans", eml);
            Assert.Contains("To: office@docvendor.example", eml);
            Assert.Contains("page1.png", eml);
            Assert.DoesNotContain("gone.tif", eml);
        });
    }
}
