/*
 * Checks what starting the main form does and how its top and bottom menus and closing behave.
 * FoundationTests seeds old per-account logs and sees loading the form delete them, set the
 * tessdata path and fill the left menu. MenuTests opens each slide panel and closes it again,
 * clicks an advert, passes a file link to the browser's Navigating handler and closes the form.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Scan2EZTwain;
using Xunit;

public class FoundationTests
{
    [Fact]
    public void StartRunsFormLoadToItsEnd()
    {
        Ui.Run(() =>
        {
            string email = "user@docvendor.example";
            // Old logs are written before Ui.Start; their absence afterwards shows loading ran on
            // through the step that clears them.
            File.WriteAllText(Path.Combine(Ui.Dir, "Logs", "Action_Log_" + email + ".log"), "old");
            File.WriteAllText(Path.Combine(Ui.Dir, "Logs", "Search_Log_" + email + ".log"), "old");
            Form1 form = Ui.Start();
            Assert.Equal(Ui.Dir + @"\tessdata", Ui.Get<TextBox>(form, "txtPathTess").Text);
            Assert.False(File.Exists(Path.Combine(Ui.Dir, "Logs", "Action_Log_" + email + ".log")));
            Assert.False(File.Exists(Path.Combine(Ui.Dir, "Logs", "Search_Log_" + email + ".log")));
            // Ui.All gathers the left menu's child controls; one of them must carry the text
            // Google.
            Assert.Contains("Google", Ui.All(Ui.Get<Control>(form, "axShockwaveFlash1")).Select(b => b.Text));
        });
    }
}

public class MenuTests
{
    [Fact]
    public void TopMenuSlidesEachPanelOutAndBack()
    {
        Ui.Run(() =>
        {
            Form1 form = Ui.Start();
            foreach (string entry in new[] { "Forms", "Scanner", "Image", "OCR" })
            {
                Form shown = Ui.Panel(form, entry);
                // Just after opening, the panel must lie wholly outside the main form, either past
                // its right edge or before its left.
                Assert.True(shown.Left >= form.Right || shown.Right <= form.Left);
                Assert.Equal("The Top Menu - " + entry + " menu was clicked", Ui.Get<Label>(form, "lb2_Result").Text);
                // Clicking the same top entry again slides the panel back, and Pump waits until it
                // is hidden before the next entry is tried.
                Ui.Menu(form, "axShockwaveFlash2", entry);
                Ui.Pump(() => !shown.Visible);
            }
        });
    }

    [Fact]
    public void BottomMenuClickSetsItsLabelAndClosingGoesThroughMainFormClosing()
    {
        Ui.Run(() =>
        {
            Form1 form = Ui.Start();
            Ui.Menu(form, "axShockwaveFlash3", "Scan2Office Store");
            Assert.Equal("The Advert Menu - Scan2Office Store advert was clicked", Ui.Get<Label>(form, "lb3_Result").Text);
            // A link on the advert page to a local file is not followed
            var link = new WebBrowserNavigatingEventArgs(new Uri("file:///etc/hostname"), "");
            // Ui.Call invokes the handler by its name with a file: URI; Cancel set to true shows
            // the link is not followed.
            Ui.Call(form, "webBrowser1_Navigating", form, link);
            Assert.True(link.Cancel);
            form.Close();
            Ui.Pump(() => form.IsDisposed);
            // Close() goes through the main form's FormClosing with reason UserClosing, whose
            // message lands in Ui.Shown, and the sign-in file is removed on the way out.
            Assert.Contains(Ui.Shown, s => s.StartsWith("FormClosing Event: CloseReason = UserClosing"));
            Assert.False(File.Exists(Path.Combine(Ui.Dir, "web_safs_config.xml")));
        });
    }
}
