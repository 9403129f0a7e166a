/*
 * Tests scanning through the EZTwain calls and the scanner, image and forms panels, using
 * generated or sample pages placed where EZTWAIN_FEEDER points. Feeder draws white pages with a
 * black bar whose width grows with the page number, and Jpeg re-saves page1.png as a JPEG;
 * OcrTests uses Jpeg too. The tests check shown image sizes after rotation and zoom, the files and
 * formats written by save calls, PDF page counts, messages in Ui.Shown and lines in the action
 * log. The last test calls EZTwain directly to follow the source's state as the feeder empties.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Dosadi.EZTwain;
using Scan2EZTwain;
using Xunit;

public class ScanningTests
{
    // A feeder holding count pages of the given size
    public static string Feeder(int count, int width = 300, int height = 200)
    {
        string dir = Ui.NewFolder("feeder");
        for (int i = 1; i <= count; i++)
            using (var page = new Bitmap(width, height))
            {
                // Page i gets a bar 50*i pixels wide at (10,10): on page 1 it spans x 10 to 59 and
                // y 10 to 29, covering the pixel read at (20,15) in the last test.
                using (Graphics g = Graphics.FromImage(page)) { g.Clear(Color.White); g.FillRectangle(Brushes.Black, 10, 10, 50 * i, 20); }
                page.Save(Path.Combine(dir, "page" + i + ".png"), ImageFormat.Png);
            }
        // The variable is process-wide, so each test that scans sets it itself.
        Environment.SetEnvironmentVariable("EZTWAIN_FEEDER", dir);
        return dir;
    }

    // page1.png as a JPEG that stores no resolution, as Mono's encoder and ImageMagick's convert write it
    public static string Jpeg()
    {
        string file = Path.Combine(Ui.NewFolder("jpeg"), "page1.jpg");
        using (var page = new Bitmap(Path.Combine(Ui.Pages, "page1.png"))) page.Save(file, ImageFormat.Jpeg);
        return file;
    }

    static Image Shown(Form1 form) => Ui.Get<PictureBox>(form, "PicBox").Image;

    [Fact]
    public void EZTwainExampleButtonsAcquireRotateSaveLoadAndListSources()
    {
        Ui.Run(() =>
        {
            Feeder(1);
            Form1 form = Ui.Start();
            Ui.Button(form, "Select Source").PerformClick();
            Ui.Button(form, "EnumDevs").PerformClick();
            // EnumDevs reports the sources, and the feeder's source name must appear among the
            // shown messages.
            Assert.Contains(Ui.Shown, s => s.Contains("EZTwain Feeder Stand-in"));
            Ui.Button(form, "Acquire").PerformClick();
            // Acquire shows the single 300x200 page.
            Assert.Equal(new Size(300, 200), Shown(form).Size);
            Ui.Button(form, "Left 90").PerformClick();
            Assert.Equal(new Size(200, 300), Shown(form).Size);
            Ui.Button(form, "Right 90").PerformClick();
            Ui.Button(form, "Right 90").PerformClick();
            // Left 90 turns 300x200 into 200x300; two Right 90 clicks make a half turn, so the
            // size stays 200x300.
            Assert.Equal(new Size(200, 300), Shown(form).Size);
            string saved = Path.Combine(Ui.NewFolder("saved"), "page.bmp");
            Ui.Choose("Save Image", saved);
            Ui.Button(form, "Save").PerformClick();
            // The .bmp ending picks the format, and the saved file keeps the rotated size.
            using (var bmp = new Bitmap(saved)) Assert.Equal(new Size(200, 300), bmp.Size);
            Ui.Button(form, "Acquire").PerformClick(); // the feeder is empty now: nothing changes
            Assert.Equal(new Size(200, 300), Shown(form).Size);
            Ui.Choose("Open Image", Jpeg());
            Ui.Button(form, "Load").PerformClick();
            // Loading the JPEG replaces the shown image with the 850x1100 sample page.
            Assert.Equal(new Size(850, 1100), Shown(form).Size);
            string pdf = Path.Combine(Ui.NewFolder("pdf"), "page1.pdf");
            Ui.Choose("Save Image", pdf);
            Ui.Button(form, "Save").PerformClick();
            // A .pdf ending writes the shown image as a one-page PDF.
            Assert.Equal(1, PdfSharp.Pdf.IO.PdfReader.Open(pdf, PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import).PageCount);
        });
    }

    [Fact]
    public void ScanMultiDocsWritesPdfFilesOfFourPagesUnderItsFixedPath()
    {
        Ui.Run(() =>
        {
            Feeder(5);
            // The button writes under c:\test\junk4, which the test expects to land in a folder
            // named c: inside the current directory; junk4 is made there first and the whole c:
            // folder is deleted at the end.
            string junk = Path.Combine(Environment.CurrentDirectory, "c:", "test", "junk4");
            Directory.CreateDirectory(junk);
            Form1 form = Ui.Start();
            Ui.Button(form, "ScanMultiDocs").PerformClick();
            // Five pages at four per file give image1.pdf with 4 pages and image2.pdf with the
            // last one.
            Assert.Equal(4, PdfSharp.Pdf.IO.PdfReader.Open(Path.Combine(junk, "image1.pdf"), PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import).PageCount);
            Assert.Equal(1, PdfSharp.Pdf.IO.PdfReader.Open(Path.Combine(junk, "image2.pdf"), PdfSharp.Pdf.IO.PdfDocumentOpenMode.Import).PageCount);
            Assert.DoesNotContain(Ui.Shown, s => s.Contains("Unable to scan."));
            Directory.Delete(Path.Combine(Environment.CurrentDirectory, "c:"), true);
        });
    }

    [Fact]
    public void ScannerPanelAcquiresWithScrollBarsAndFollowsTheHomeFolder()
    {
        Ui.Run(() =>
        {
            Feeder(1, 1600, 1200);
            Form1 form = Ui.Start();
            Form panel = Ui.Panel(form, "Scanner");
            Assert.Equal(Ui.Get<TextBox>(form, "txtPath").Text, ((ScannerSlideForm)panel).ValueFromParent);
            Ui.Get<TextBox>(form, "txtPath").Text = "/tmp/other";
            // ValueFromParent follows txtPath as it changes, not only the value it had when the
            // panel opened.
            Assert.Equal("/tmp/other", ((ScannerSlideForm)panel).ValueFromParent);
            Ui.Button(panel, "Acquire").PerformClick();
            Assert.Equal(new Size(1600, 1200), Shown(form).Size);
            HScrollBar bar = Ui.Get<HScrollBar>(form, "hScrollBar1");
            Assert.True(bar.Visible && Ui.Get<VScrollBar>(form, "vScrollBar1").Visible);
            // The 1600x1200 page is larger than the view, so both bars show and the horizontal
            // maximum covers at least 1600 - 560 = 1040 pixels, 560 being the width Fit gives
            // below.
            Assert.True(bar.Maximum >= 1600 - 560);
            bar.Value = 500;
            // Setting Value alone does not raise Scroll, so the handler is called by name with a
            // ThumbPosition event at 500.
            Ui.Call(form, "HandleScroll", bar, new ScrollEventArgs(ScrollEventType.ThumbPosition, 500));
            Ui.Button(panel, "Scanners").PerformClick();
            Assert.Contains(Ui.Shown, s => s.Contains("EZTwain Feeder Stand-in"));
        });
    }

    [Fact]
    public void ImagePanelSizeModesRotateAndZoom()
    {
        Ui.Run(() =>
        {
            Feeder(0);
            Form1 form = Ui.Start();
            Form panel = Ui.Panel(form, "Image");
            string page = Path.Combine(Ui.Pages, "page2.png");
            Ui.Choose("Select a Image File", page);
            // No image was loaded before, and the page chosen above is what Stretch Image then
            // shows at its full 850x1100.
            Ui.All(panel).OfType<RadioButton>().First(r => r.Text == "Stretch Image").Checked = true;
            Assert.Equal(new Size(850, 1100), Shown(form).Size);
            Ui.All(panel).OfType<RadioButton>().First(r => r.Text == "Center Image").Checked = true;
            Assert.Equal(PictureBoxSizeMode.CenterImage, Ui.Get<PictureBox>(form, "PicBox").SizeMode);
            Ui.Button(panel, "Right 90°").PerformClick();
            // Right 90° turns 850x1100 into 1100x850.
            Assert.Equal(new Size(1100, 850), Shown(form).Size);
            Ui.Button(panel, "Zoom In").PerformClick();
            // Zoom In scales the width by 1.25, 1100 to 1375, and Zoom Out brings it back to 1100.
            Assert.Equal(1375, Shown(form).Width);
            Ui.Button(panel, "Zoom Out").PerformClick();
            Assert.Equal(1100, Shown(form).Width);
            Ui.Button(panel, "Fit").PerformClick();
            Assert.Equal(560, Shown(form).Width);
        });
    }

    [Fact]
    public void RotateWithoutAnImageAsksForAFileAndLogsAFailedLoad()
    {
        Ui.Run(() =>
        {
            Form1 form = Ui.Start();
            string notes = Path.Combine(Ui.NewFolder("notes"), "notes.txt");
            File.WriteAllText(notes, "not an image");
            Ui.Choose("Select a Image File", notes);
            Ui.Button(Ui.Panel(form, "Image"), "Left 90°").PerformClick();
            string log = File.ReadAllText(Path.Combine(Ui.Dir, "Logs", "Action_Log_user@docvendor.example.log"));
            Assert.Contains("==>Action: Rotate Left button from Image Panel", log);
            // The chosen file is not an image, so the rotate is logged but PicBox stays empty.
            Assert.Null(Shown(form));
        });
    }

    [Fact]
    public void SaveAsRefusesAnIllegalJobNameThenSavesInTheJobFolderByExtension()
    {
        Ui.Run(() =>
        {
            Feeder(1);
            string home = Ui.NewFolder("home");
            Form1 form = Ui.Start(home);
            Ui.Button(form, "Acquire").PerformClick();
            Form panel = Ui.Panel(form, "Forms");
            // Each typed name is followed by a Scan Job Folder question answered Yes; bad:name is
            // refused, and no folder with the colon dropped is made either.
            Ui.When("Scan Job Folder", f => f.DialogResult = DialogResult.Yes);
            Ui.Type("New Scan & OCR Job Folder", "bad:name");
            Ui.When("Scan Job Folder", f => f.DialogResult = DialogResult.Yes);
            Ui.Type("New Scan & OCR Job Folder", "Job1");
            Ui.Choose("Save Image File as", Path.Combine(home, "Job1", "scan.jpg"));
            Ui.Button(panel, "Save As").PerformClick();
            Assert.Contains(Ui.Shown, s => s.Contains("Your Job Name Contains illegal Characters."));
            Assert.False(Directory.Exists(Path.Combine(home, "badname")));
            // Reading the bytes first means the Image never holds the file open; RawFormat shows
            // the .jpg ending gave JPEG.
            using (var jpg = Image.FromStream(new MemoryStream(File.ReadAllBytes(Path.Combine(home, "Job1", "scan.jpg")))))
                Assert.Equal(ImageFormat.Jpeg, jpg.RawFormat);
        });
    }

    [Fact]
    public void TheFeederRunsEmptyAndFormatsFollowTheExtension()
    {
        Ui.Run(() =>
        {
            Feeder(1);
            Assert.True(EZTwain.OpenDefaultSource());
            // Opening the default source reaches the ready-to-transfer state.
            Assert.Equal(TwainConstants.STATE_XFERREADY, EZTwain.State());
            EZTwain.SetPixelType(TwainConstants.TWPT_BW);
            IntPtr page = EZTwain.Acquire(IntPtr.Zero);
            // With the only page taken the state drops below ready, and a second Acquire gives a
            // zero handle and a last error other than success.
            Assert.True(EZTwain.State() < TwainConstants.STATE_XFERREADY);
            Assert.Equal(IntPtr.Zero, EZTwain.Acquire(IntPtr.Zero));
            Assert.NotEqual(TwainConstants.TWRC_SUCCESS, EZTwain.LastErrorCode());
            string dir = Ui.NewFolder("formats");
            foreach (var f in new[] { ("a.png", ImageFormat.Png), ("a.gif", ImageFormat.Gif), ("a.tif", ImageFormat.Tiff), ("a.bmp", ImageFormat.Bmp) })
            {
                // WriteToFilename picks the format from the ending and returns 0; the unknown
                // ending .xyz returns -1.
                Assert.Equal(0, EZTwain.WriteToFilename(page, Path.Combine(dir, f.Item1)));
                using (var img = Image.FromStream(new MemoryStream(File.ReadAllBytes(Path.Combine(dir, f.Item1))))) Assert.Equal(f.Item2, img.RawFormat);
            }
            Assert.Equal(-1, EZTwain.WriteToFilename(page, Path.Combine(dir, "a.xyz")));
            // Even after acquiring as black and white, the bar's pixel at (20,15) reads as black.
            Assert.Equal(Color.FromArgb(0, 0, 0).ToArgb(), EZTwain.DIB_ToImage(page).GetPixel(20, 15).ToArgb());
            EZTwain.CloseSource();
        });
    }
}
