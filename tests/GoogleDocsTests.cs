/*
 * Covers the Google Docs uploader started from the left menu and the allowance read from the
 * sign-in file. SignedIn writes that file with order, upload and trial counts before the menu
 * click, and Drop creates a file elsewhere and moves it into the home folder so it arrives already
 * written. A trial with uploads left gets the uploader and a remaining-count message, a used-up
 * trial gets the exceeded message and a store address handed to Process.Start, and an account with
 * an order gets the uploader with no message.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Scan2EZTwain;
using Scan2EZTwain.Properties;
using Xunit;

public class GoogleDocsTests
{
    // The sign-in file as the vendor's sign-in writes it; a paid one only ever comes from a test
    static void SignedIn(int orders, int uploads, int trial) =>
        File.WriteAllText(Path.Combine(Ui.Dir, "web_safs_config.xml"),
            "<config><user><noOrders>" + orders + "</noOrders><GC_Web>" + uploads + "</GC_Web><trial_gc>" + trial + "</trial_gc></user></config>");

    static void Drop(string home, string name)
    {
        string file = Path.Combine(Ui.NewFolder("drop"), name);
        File.WriteAllText(file, "{\\rtf1 scan}");
        File.Move(file, Path.Combine(home, name));
    }

    // Left Google, the uploader started for account "me" on .rtf files of the home folder
    static void StartUploader(Form1 form)
    {
        Ui.When("Google Docs Uploader", f =>
        {
            Ui.Get<TextBox>(f, "user_text_box").Text = "me";
            Ui.Get<TextBox>(f, "ext_text_box").Text = "*.rtf";
            Ui.Get<Button>(f, "btn_Start").PerformClick();
        });
        Ui.Menu(form, "axShockwaveFlash1", "Google");
    }

    [Fact]
    public void InTrialTheUploaderCopiesMatchingFilesAndCountsThemUntilExitUnregistersIt()
    {
        Ui.Run(() =>
        {
            string account = Ui.NewFolder("account");
            // Uploads land under this folder, one subfolder per account, so letter.rtf is expected
            // under account/me.
            Environment.SetEnvironmentVariable("GDOCS_ACCOUNT_DIR", account);
            // GC_Int counts uploads: starting at 1, one upload makes it 2.
            Settings.Default.GC_Int = "1";
            string home = Ui.NewFolder("home");
            Form1 form = Ui.Start(home);
            // 3 of 5 trial uploads used gives the message of 5 - 3 = 2 remaining.
            SignedIn(0, 3, 5);
            StartUploader(form);
            StartUploader(form); // opened again: still one uploader
            Assert.Contains(Ui.Shown, s => s.Contains("You have 2 Google Uploads Remaining"));
            Drop(home, "notes.txt");
            Drop(home, "letter.rtf");
            // Pump waits for the .rtf copy, then half a second more passes before checking the
            // .txt, which the *.rtf filter must skip.
            Ui.Pump(() => File.Exists(Path.Combine(account, "me", "letter.rtf")));
            Ui.Wait(500);
            Assert.False(File.Exists(Path.Combine(account, "me", "notes.txt")));
            Assert.Equal("2", Settings.Default.GC_Int);
            Ui.Menu(form, "axShockwaveFlash2", "Exit");
            Drop(home, "later.rtf");
            Ui.Wait(1000);
            // A .rtf dropped after Exit is still not copied a second later, so the uploader no
            // longer runs.
            Assert.False(File.Exists(Path.Combine(account, "me", "later.rtf")));
        });
    }

    [Fact]
    public void WithTheTrialUsedUpTheExceededMessageLeadsToTheStore()
    {
        Ui.Run(() =>
        {
            Form1 form = Ui.Start();
            SignedIn(0, 5, 5);
            // The store address reaches Process.Start, whose Win32Exception escapes the click, and
            // the uploader field stays null.
            Assert.Throws<Win32Exception>(() => Ui.Menu(form, "axShockwaveFlash1", "Google"));
            Assert.Contains(Ui.Shown, s => s.Contains("Google Docs Uploader Application has exceeded the 5 Trial Uploads."));
            Assert.Null(Ui.Get<HiddenForm>(form, "_google_docs_hidden"));
        });
    }

    [Fact]
    public void PaidTheUploaderOpensWithoutTheTrialMessage()
    {
        Ui.Run(() =>
        {
            Form1 form = Ui.Start();
            // One order makes the account paid, so 9 uploads against a trial of 5 still open the
            // uploader and nothing is shown.
            SignedIn(1, 9, 5);
            StartUploader(form);
            Assert.NotNull(Ui.Get<HiddenForm>(form, "_google_docs_hidden"));
            Assert.Empty(Ui.Shown);
        });
    }
}
