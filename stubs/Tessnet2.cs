// Stand-in for tessnet2, the .NET wrapper of the Tesseract OCR engine: it hands the page on to
// Debian's `tesseract` command (packages tesseract-ocr, tesseract-ocr-eng) and reads its TSV output.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;

namespace tessnet2
{
    public class Word
    {
        public string Text;
        public double Confidence;
        public int Left, Top, Right, Bottom;
    }

    public class Tesseract
    {
        public delegate void ProgressHandler(int percent);
        public delegate void OcrDoneHandler(List<Word> result);

        public event ProgressHandler ProgressEvent;
        public OcrDoneHandler OcrDone;

        string dataPath, language;
        bool numeric;

        public bool Init(string dataPath, string lang, bool numericMode)
        {
            // Paths handed to an outside program are not mapped by MONO_IOMAP.
            this.dataPath = dataPath?.Replace('\\', '/');
            language = lang;
            numeric = numericMode;
            return true;
        }

        public List<Word> DoOCR(Bitmap image, Rectangle rect)
        {
            var words = new List<Word>();
            string png = Path.Combine(Path.GetTempPath(), "tessnet2_" + Guid.NewGuid().ToString("N") + ".png");
            using (Bitmap part = rect.IsEmpty ? new Bitmap(image) : image.Clone(rect, image.PixelFormat))
                part.Save(png, ImageFormat.Png);
            ProgressEvent?.Invoke(10);
            string args = "\"" + png + "\" stdout -l " + language
                + (Directory.Exists(dataPath ?? "") && Directory.GetFiles(dataPath, language + ".traineddata").Length > 0 ? " --tessdata-dir \"" + dataPath + "\"" : "")
                + (numeric ? " -c tessedit_char_whitelist=0123456789.-" : "") + " tsv";
            var psi = new ProcessStartInfo("tesseract", args) { UseShellExecute = false, RedirectStandardOutput = true };
            string tsv;
            using (Process p = Process.Start(psi))
            {
                tsv = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
            }
            File.Delete(png);
            foreach (string line in tsv.Split('\n'))
            {
                string[] f = line.TrimEnd('\r').Split('\t');
                if (f.Length < 12 || f[0] != "5" || f[11].Trim() == "") continue;
                int l = int.Parse(f[6]), t = int.Parse(f[7]);
                words.Add(new Word { Text = f[11], Confidence = double.Parse(f[10], CultureInfo.InvariantCulture),
                    Left = l + rect.X, Top = t + rect.Y, Right = l + rect.X + int.Parse(f[8]), Bottom = t + rect.Y + int.Parse(f[9]) });
            }
            ProgressEvent?.Invoke(100);
            OcrDone?.Invoke(words);
            return words;
        }
    }
}
