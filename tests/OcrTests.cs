/*
 * Exercises learning a form's words by OCR, writing the checked words to an index file and the
 * batch OCR Forms run, all fed by pages copied into the folder named by EZTWAIN_FEEDER. Job
 * folders are named through the New Scan & OCR Job Folder prompt with Ui.Type before the action
 * that uses them. The counters SC_Int, OC_Int and PC_Int in Settings.Default are set first so
 * their increments can be checked. Listed reads the words from the main form's checked list, and
 * LearnFrom picks a source in the Forms panel's only combo box before clicking Learn Form.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using FORMS_Settings_Panel;
using Scan2EZTwain;
using Scan2EZTwain.Properties;
using Xunit;

public class OcrTests
{
    // A feeder holding the sample pages with text
    static string Feeder(params string[] pages)
    {
        string dir = Ui.NewFolder("textfeeder");
        foreach (string page in pages)
            File.Copy(Path.Combine(Ui.Pages, page), Path.Combine(dir, page));
        Environment.SetEnvironmentVariable("EZTWAIN_FEEDER", dir);
        return dir;
    }

    static string[] Listed(Form1 form) => Ui.Get<CheckedListBox>(form, "checkedListBox1").Items.Cast<object>().Select(o => o.ToString()).ToArray();

    static void LearnFrom(Form panel, string source)
    {
        // Single() fails unless the panel has exactly one combo box.
        Ui.All(panel).OfType<ComboBox>().Single().SelectedItem = source;
        Ui.Button(panel, "Learn Form").PerformClick();
    }

    [Fact]
    public void LearnFromScannerListsTheWordsOfTheTemplateAndCountsIt()
    {
        Ui.Run(() =>
        {
            Feeder("page1.png");
            Settings.Default.SC_Int = "2";
            Settings.Default.OC_Int = "5";
            string home = Ui.NewFolder("home");
            Form1 form = Ui.Start(home);
            Form panel = Ui.Panel(form, "Forms");
            // The first name holds a pipe and is refused with the illegal-characters message, so
            // the prompt is answered a second time and the job becomes Invoices.
            Ui.Type("New Scan & OCR Job Folder", "bad|job");
            Ui.Type("New Scan & OCR Job Folder", "Invoices");
            LearnFrom(panel, "Learn From Scanner");
            Assert.Contains(Ui.Shown, s => s.Contains("Your Job Name Contains illegal Characters."));
            // The learned template is saved in the job folder as a .tif named after the job and
            // source page, with a varying suffix matched by the star.
            Assert.Single(Directory.GetFiles(Path.Combine(home, "Invoices"), "Template_Invoices_page1_*.tif"));
            Assert.Contains("INVOICE", Listed(form));
            Assert.True(Ui.Get<Button>(form, "btn_Generate_Index").Visible);
            // Learning from the scanner counts one scan and one OCR: SC_Int goes from 2 to 3 and
            // OC_Int from 5 to 6.
            Assert.Equal("3", Settings.Default.SC_Int);
            Assert.Equal("6", Settings.Default.OC_Int);
            Assert.True(Ui.Get<Control>(form, "axShockwaveFlash1").Visible);
            // Another image opened: the learned words and Generate Index go
            Ui.Menu(form, "axShockwaveFlash2", "Forms");
            Ui.Pump(() => !panel.Visible);
            Ui.Choose("Select a Image File", Path.Combine(Ui.Pages, "page2.png"));
            Ui.Button(Ui.Panel(form, "OCR"), "Open File").PerformClick();
            // Opening another image through the OCR panel hides Generate Index again.
            Assert.False(Ui.Get<Button>(form, "btn_Generate_Index").Visible);
        });
    }

    [Fact]
    public void LearnFromScannerWithAnEmptyFeederShowsTheScannerErrorAndLogsIt()
    {
        Ui.Run(() =>
        {
            // No pages: the scanner error is shown and an Unable to Scan event is written to the
            // action log.
            Feeder();
            Form1 form = Ui.Start();
            Ui.Type("New Scan & OCR Job Folder", "Empty");
            LearnFrom(Ui.Panel(form, "Forms"), "Learn From Scanner");
            Assert.Contains(Ui.Shown, s => s.StartsWith("Scanner Error: No Paper Loaded or Paper Jam"));
            Assert.Contains("==>Event: Unable to Scan", File.ReadAllText(Path.Combine(Ui.Dir, "Logs", "Action_Log_user@docvendor.example.log")));
        });
    }

    [Fact]
    public void LearnFromFileListsTheWordsGenerateIndexWritesTheCheckedOnesAndTheSourceSurvivesARestart()
    {
        Ui.Run(() =>
        {
            string home = Ui.NewFolder("home");
            string image = Path.Combine(home, "form.png");
            // The learned image sits in the home folder, so its index is written beside it as
            // form.png.idx.
            File.Copy(Path.Combine(Ui.Pages, "page2.png"), image);
            Form1 form = Ui.Start(home);
            Form panel = Ui.Panel(form, "Forms");
            Ui.Choose("Select a Form to Learn", image);
            LearnFrom(panel, "Learn From File");
            // Pump waits until the list holds a word before any item is checked.
            Ui.Pump(() => Listed(form).Length > 0);
            CheckedListBox words = Ui.Get<CheckedListBox>(form, "checkedListBox1");
            // Positions are looked up by text, so the test does not depend on where OCR places the
            // words in the list.
            words.SetItemChecked(Array.IndexOf(Listed(form), "INVOICE"), true);
            words.SetItemChecked(Array.IndexOf(Listed(form), "Customer"), true);
            Ui.Get<Button>(form, "btn_Generate_Index").PerformClick();
            // The index file holds just the two checked words, one per line.
            Assert.Equal(new[] { "INVOICE", "Customer" }, File.ReadAllLines(image + ".idx"));
            // A file that fails to load leaves the learned image's name
            string notes = Path.Combine(home, "notes.txt");
            File.WriteAllText(notes, "notes");
            Ui.Choose("Select a Form to Learn", notes);
            Ui.Button(panel, "Learn Form").PerformClick();
            // Generate Index after the failed load still uses the earlier image, so notes.txt gets
            // no index.
            Ui.Get<Button>(form, "btn_Generate_Index").PerformClick();
            Assert.False(File.Exists(notes + ".idx"));
            // OCR Forms shows its pages in place of the learned image, without its words
            Feeder("page3.png");
            Ui.Menu(form, "axShockwaveFlash2", "Forms");
            Ui.Pump(() => !panel.Visible);
            Ui.Type("New Scan & OCR Job Folder", "Batch");
            Ui.Button(Ui.Panel(form, "OCR"), "OCR Forms").PerformClick();
            Assert.True(Ui.Get<PictureBox>(form, "PicBox").Visible && !Ui.Get<Panel>(form, "panel2").Visible);
            Assert.False(Ui.Get<Button>(form, "btn_Generate_Index").Visible);
            form.Close();
            Form1 again = Ui.Start();
            // A new main form started after this one closed shows Learn From File again, so the
            // chosen source is kept.
            Assert.Equal("Learn From File", Ui.All(Ui.Panel(again, "Forms")).OfType<ComboBox>().Single().Text);
        });
    }

    [Fact]
    public void OcrFormsSavesEveryPageItsTextAndOnePdfAndCountsThem()
    {
        Ui.Run(() =>
        {
            Feeder("page1.png", "page3.png");
            // All three counters start at 0: two pages give SC_Int and OC_Int 2, and the one PDF
            // gives PC_Int 1.
            Settings.Default.SC_Int = Settings.Default.OC_Int = Settings.Default.PC_Int = "0";
            string home = Ui.NewFolder("home");
            Form1 form = Ui.Start(home);
            Ui.Type("New Scan & OCR Job Folder", "Batch");
            Form ocr = Ui.Panel(form, "OCR");
            Ui.Button(ocr, "OCR Forms").PerformClick();
            string job = Path.Combine(home, "Batch");
            // Each fed page is saved as a .tif and its OCR text as a .txt named by job and page
            // number, and both pages go into one PDF.
            Assert.Equal(2, Directory.GetFiles(job, "*.tif").Length);
            Assert.Contains("Sample Page 3", File.ReadAllText(Directory.GetFiles(job, "Batch_page2_*.txt").Single()));
            Assert.Equal(2, PdfSharp.Pdf.IO.PdfReader.Open(Directory.GetFiles(job, "*.pdf").Single(), PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import).PageCount);
            Assert.Equal(new[] { "2", "2", "1" }, new[] { Settings.Default.SC_Int, Settings.Default.OC_Int, Settings.Default.PC_Int });
            // The feeder is empty now: no page, no PDF
            Ui.Type("New Scan & OCR Job Folder", "Empty");
            Ui.Button(ocr, "OCR Forms").PerformClick();
            Assert.Empty(Directory.GetFiles(Path.Combine(home, "Empty")));
        });
    }

    [Fact]
    public void OpenFileShowsTheImage()
    {
        Ui.Run(() =>
        {
            Form1 form = Ui.Start();
            // The JPEG from ScanningTests.Jpeg keeps page1's width of 850 when opened here.
            Ui.Choose("Select a Image File", ScanningTests.Jpeg());
            Ui.Button(Ui.Panel(form, "OCR"), "Open File").PerformClick();
            Assert.Equal(850, Ui.Get<PictureBox>(form, "PicBox").Image.Width);
            Assert.True(Ui.Get<PictureBox>(form, "PicBox").Visible);
        });
    }
}
