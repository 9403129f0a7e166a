// Stand-in for the Dosadi EZTwain library (TWAIN scanning and DIB image handling).
// Image work is real, over System.Drawing (PDF pages through PDFsharp). The scanner is a
// stand-in: its pages are the image files of a feed folder named by the EZTWAIN_FEEDER
// environment variable; each file is scanned once per run, then the feeder is empty.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace Dosadi.EZTwain
{
    public static class TwainConstants
    {
        public const int TWPT_BW = 0;
        public const int TWPT_RGB = 2;
        public const int TWRC_SUCCESS = 0;
        public const int TWRC_FAILURE = 1;
        public const int STATE_SOURCEOPEN = 4;
        public const int STATE_XFERREADY = 6;
    }

    public static class EZTwain
    {
        const string SourceName = "EZTwain Feeder Stand-in";
        static readonly Dictionary<IntPtr, Bitmap> dibs = new Dictionary<IntPtr, Bitmap>();
        static readonly HashSet<string> scanned = new HashSet<string>();
        static int nextHandle = 1, lastError, pixelType = TwainConstants.TWPT_RGB, xferCount = -1, transfers, jpegQuality = 75;
        static double resolution = 200;
        static bool sourceOpen, listed;
        static string multipageFile;
        static readonly List<Bitmap> multipage = new List<Bitmap>();

        static string Feeder => Environment.GetEnvironmentVariable("EZTWAIN_FEEDER");

        static string[] Pages() =>
            Directory.Exists(Feeder ?? "") ? Directory.GetFiles(Feeder).Where(f => Format(f) != null && !scanned.Contains(f)).OrderBy(f => f).ToArray() : new string[0];

        static IntPtr Add(Bitmap bmp)
        {
            if (bmp == null) { lastError = TwainConstants.TWRC_FAILURE; return IntPtr.Zero; }
            IntPtr h = new IntPtr(nextHandle++);
            dibs[h] = bmp;
            lastError = TwainConstants.TWRC_SUCCESS;
            return h;
        }

        static Bitmap Get(IntPtr h) => dibs.TryGetValue(h, out var b) ? b : null;

        // The displayable copy of a DIB, or null for a handle that is not (or no longer) held.
        public static Bitmap DIB_ToImage(IntPtr h)
        {
            Bitmap dib = Get(h), copy = dib == null ? null : new Bitmap(dib);
            if (copy != null && dib.HorizontalResolution > 0 && dib.VerticalResolution > 0)
                copy.SetResolution(dib.HorizontalResolution, dib.VerticalResolution);
            return copy;
        }

        public static bool SelectImageSource(IntPtr hwnd)
        {
            // Always reports that a source was chosen. The EZTwain call returns false when the
            // user cancels its source dialog, which this plain message box cannot do.
            MessageBox.Show("Source: " + SourceName + "\r\nFeeder folder: " + (Feeder ?? "(not set)"), "Select Source");
            return true;
        }

        /// <summary>
        /// Offers one fixed source name, and only while the feeder folder exists. EZTwain instead
        /// enumerates the installed TWAIN sources.
        /// </summary>
        public static bool GetSourceList() { listed = Directory.Exists(Feeder ?? ""); return listed; }

        public static bool GetNextSourceName(StringBuilder name)
        {
            name.Length = 0;
            if (!listed) return false;
            listed = false;
            name.Append(SourceName);
            return true;
        }

        public static bool OpenDefaultSource()
        {
            sourceOpen = Directory.Exists(Feeder ?? "");
            transfers = 0;
            lastError = sourceOpen ? TwainConstants.TWRC_SUCCESS : TwainConstants.TWRC_FAILURE;
            return sourceOpen;
        }

        public static void CloseSource() { sourceOpen = false; }

        public static int State() =>
            sourceOpen && Pages().Length > 0 && (xferCount < 0 || transfers < xferCount) ? TwainConstants.STATE_XFERREADY : sourceOpen ? TwainConstants.STATE_SOURCEOPEN : 1;

        public static IntPtr Acquire(IntPtr hwnd)
        {
            string page = Pages().FirstOrDefault();
            if (page == null) { lastError = TwainConstants.TWRC_FAILURE; return IntPtr.Zero; }
            scanned.Add(page);
            transfers++;
            Bitmap src = Read(page);
            if (src == null) { lastError = TwainConstants.TWRC_FAILURE; return IntPtr.Zero; }
            return Add(Convert(src));
        }

        // The page as the pixel type and resolution asked for.
        static Bitmap Convert(Bitmap src)
        {
            var rgb = new Bitmap(src.Width, src.Height, PixelFormat.Format24bppRgb);
            using (Graphics g = Graphics.FromImage(rgb)) g.DrawImage(src, 0, 0, src.Width, src.Height);
            src.Dispose();
            if (pixelType != TwainConstants.TWPT_RGB)
            {
                BitmapData data = rgb.LockBits(new Rectangle(0, 0, rgb.Width, rgb.Height), ImageLockMode.ReadWrite, rgb.PixelFormat);
                byte[] px = new byte[data.Stride * data.Height];
                System.Runtime.InteropServices.Marshal.Copy(data.Scan0, px, 0, px.Length);
                for (int y = 0; y < data.Height; y++)
                    for (int i = y * data.Stride; i < y * data.Stride + data.Width * 3; i += 3)
                    {
                        int v = (px[i] * 11 + px[i + 1] * 59 + px[i + 2] * 30) / 100;
                        if (pixelType == TwainConstants.TWPT_BW) v = v < 128 ? 0 : 255;
                        px[i] = px[i + 1] = px[i + 2] = (byte)v;
                    }
                System.Runtime.InteropServices.Marshal.Copy(px, 0, data.Scan0, px.Length);
                rgb.UnlockBits(data);
            }
            rgb.SetResolution((float)resolution, (float)resolution);
            return rgb;
        }

        public static int LastErrorCode() => lastError;

        public static void ReportLastError(string msg)
        {
            if (lastError != TwainConstants.TWRC_SUCCESS)
                MessageBox.Show(msg + "\r\nEZTwain error code: " + lastError, "EZTwain");
        }

        public static IntPtr DIB_Rotate90(IntPtr h, int turns)
        {
            Bitmap b = DIB_ToImage(h);
            b?.RotateFlip(turns < 0 ? RotateFlipType.Rotate270FlipNone : RotateFlipType.Rotate90FlipNone);
            return Add(b);
        }

        public static void DIB_Free(IntPtr h)
        {
            Get(h)?.Dispose();
            dibs.Remove(h);
        }

        static string Format(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".bmp": case ".jpg": case ".jpeg": case ".gif": case ".tif": case ".tiff": case ".png": case ".pdf":
                    return Path.GetExtension(file).ToLowerInvariant();
                default: return null;
            }
        }

        static Bitmap Read(string file)
        {
            try
            {
                if (Format(file) == ".pdf")
                {
                    // The first page's image, as this stand-in writes it (a JPEG stream).
                    using (PdfDocument doc = PdfReader.Open(file, PdfDocumentOpenMode.Import))
                        foreach (var item in doc.Pages[0].Resources.Elements.GetDictionary("/XObject").Elements.Values)
                        {
                            var img = (PdfDictionary)((PdfSharp.Pdf.Advanced.PdfReference)item).Value;
                            return new Bitmap(new MemoryStream(img.Stream.Value));
                        }
                }
                using (var fs = File.OpenRead(file))
                    return new Bitmap(new MemoryStream(ReadAll(fs)));
            }
            catch (Exception) { return null; }
        }

        static byte[] ReadAll(Stream s) { var m = new MemoryStream(); s.CopyTo(m); return m.ToArray(); }

        public static IntPtr LoadFromFilename(string file) => Add(Format(file) == null ? null : Read(file));

        public static IntPtr LoadNativeFromFilename(string file)
        {
            if (file == "")
            {
                var dlg = new OpenFileDialog { Title = "Open Image", Filter = "Images|*.bmp;*.jpg;*.jpeg;*.gif;*.tif;*.tiff;*.png;*.pdf" };
                if (dlg.ShowDialog() != DialogResult.OK) return IntPtr.Zero;
                file = dlg.FileName;
            }
            return LoadFromFilename(file);
        }

        public static int WriteNativeToFilename(IntPtr h, string file)
        {
            if (file == "")
            {
                var dlg = new SaveFileDialog { Title = "Save Image", Filter = "Images|*.bmp;*.jpg;*.jpeg;*.gif;*.tif;*.tiff;*.png;*.pdf" };
                if (dlg.ShowDialog() != DialogResult.OK) return -1;
                file = dlg.FileName;
            }
            return WriteToFilename(h, file);
        }

        public static int WriteToFilename(IntPtr h, string file) => Write(new List<Bitmap> { Get(h) }, file);

        static int Write(List<Bitmap> pages, string file)
        {
            try
            {
                string fmt = Format(file);
                if (pages.Count == 0 || pages.Contains(null) || fmt == null) throw new ArgumentException(file);
                if (fmt == ".pdf")
                {
                    // Content streams stay uncompressed: PDFsharp's Flate output under Mono lacks the zlib checksum
                    var doc = new PdfDocument();
                    doc.Options.CompressContentStreams = false;
                    foreach (Bitmap b in pages)
                    {
                        var jpg = new MemoryStream();
                        b.Save(jpg, ImageFormat.Jpeg);
                        jpg.Position = 0;
                        PdfPage page = doc.AddPage();
                        // A file that stores no resolution counts as 96 dpi, as GDI+ on Windows reports it
                        page.Width = XUnit.FromPoint(b.Width * 72.0 / (b.HorizontalResolution > 0 ? b.HorizontalResolution : 96));
                        page.Height = XUnit.FromPoint(b.Height * 72.0 / (b.VerticalResolution > 0 ? b.VerticalResolution : 96));
                        using (XGraphics gfx = XGraphics.FromPdfPage(page))
                            gfx.DrawImage(XImage.FromStream(jpg), 0, 0, page.Width.Point, page.Height.Point);
                    }
                    using (var fs = File.Create(file)) doc.Save(fs);
                }
                else if ((fmt == ".tif" || fmt == ".tiff") && pages.Count > 1)
                {
                    ImageCodecInfo tiff = ImageCodecInfo.GetImageEncoders().First(c => c.MimeType == "image/tiff");
                    var ps = new EncoderParameters(1);
                    ps.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.MultiFrame);
                    using (var fs = File.Create(file))
                    {
                        pages[0].Save(fs, tiff, ps);
                        ps.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.FrameDimensionPage);
                        foreach (Bitmap b in pages.Skip(1)) pages[0].SaveAdd(b, ps);
                        ps.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.SaveFlag, (long)EncoderValue.Flush);
                        pages[0].SaveAdd(ps);
                    }
                }
                else
                {
                    ImageFormat f = fmt == ".bmp" ? ImageFormat.Bmp : fmt == ".gif" ? ImageFormat.Gif : fmt == ".png" ? ImageFormat.Png
                        : fmt == ".tif" || fmt == ".tiff" ? ImageFormat.Tiff : ImageFormat.Jpeg;
                    using (var fs = File.Create(file))
                        if (f == ImageFormat.Jpeg)
                        {
                            var ps = new EncoderParameters(1);
                            ps.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)jpegQuality);
                            pages[0].Save(fs, ImageCodecInfo.GetImageEncoders().First(c => c.MimeType == "image/jpeg"), ps);
                        }
                        else pages[0].Save(fs, f);
                }
                lastError = TwainConstants.TWRC_SUCCESS;
                return 0;
            }
            catch (Exception)
            {
                lastError = TwainConstants.TWRC_FAILURE;
                return -1;
            }
        }

        public static int BeginMultipageFile(string file)
        {
            multipage.ForEach(b => b.Dispose());
            multipage.Clear();
            // The file is written at the end, and only with a page
            multipageFile = file;
            lastError = TwainConstants.TWRC_SUCCESS;
            return 0;
        }

        public static int DibWritePage(IntPtr h)
        {
            if (multipageFile == null || Get(h) == null) { lastError = TwainConstants.TWRC_FAILURE; return -1; }
            multipage.Add(DIB_ToImage(h));
            return 0;
        }

        public static int MultipageCount() => multipage.Count;

        public static int EndMultipageFile()
        {
            int rc = multipageFile == null || multipage.Count == 0 ? -1 : Write(multipage, multipageFile);
            multipageFile = null;
            return rc;
        }

        public static void SetPixelType(int type) { pixelType = type; }
        public static void SetResolution(double dpi) { resolution = dpi; }
        public static void SetXferCount(int n) { xferCount = n; }
        public static void SetJpegQuality(int q) { jpegQuality = q; }

        // Scanner options that this stand-in's feeder has no use for.
        public static void LogFile(int on) { }
        public static void SetHideUI(bool hide) { }
        public static void SetIndicators(bool show) { }
        public static void SetBitDepth(int bits) { }
        public static void SetAutoScan(bool on) { }
        public static void SetMultiTransfer(bool on) { }
        public static void SetFileAppendFlag(bool append) { }
        public static void SetAutoDeskew(int mode) { }
        public static void SelectFeeder(bool on) { }
        public static void EnableDuplex(bool on) { }
        public static void SetBlankPageMode(int mode) { }
        public static void SetPaperSize(int size) { }
        public static void SetLightPath(bool transmissive) { }
    }
}
