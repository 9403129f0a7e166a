/*
 * End-to-end checks of what the running program reports to the vendor site: the customer row in
 * the docvendor database, and error logs sent to an FTP folder. Each test runs inside Ui.Run. Sql
 * sends one statement to the mariadb command-line client, and Counts preloads the four usage
 * counters into settings before Ui.Start. Assertions compare the tab-separated row the client
 * returns.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Scan2EZTwain;
using Scan2EZTwain.Properties;
using Xunit;

public class VendorSiteTests
{
    // What the vendor site's database answers
    public static string Sql(string sql)
    {
        // -N drops the column header line, so the answer is just tab-separated values, one row per
        // line.
        var mariadb = Process.Start(new ProcessStartInfo("mariadb", "-N docvendor") { RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false });
        mariadb.StandardInput.WriteLine(sql);
        mariadb.StandardInput.Close();
        // Output is read to the end before waiting for exit, so a full output pipe cannot block
        // the client.
        string answer = mariadb.StandardOutput.ReadToEnd().Trim();
        mariadb.WaitForExit();
        return answer;
    }

    static void Counts(string scans, string ocrs, string pdfs, string uploads)
    {
        // The scan, OCR, PDF and upload counters that the program reports in the SC, OC, PC and GC
        // columns.
        Settings.Default.SC_Int = scans;
        Settings.Default.OC_Int = ocrs;
        Settings.Default.PC_Int = pdfs;
        Settings.Default.GC_Int = uploads;
    }

    /// <summary>
    /// Callers append a quoted email; the column order matches the tab-separated strings the tests
    /// expect.
    /// </summary>
    const string Row = "SELECT current_version, SC_Web, OC_Web, PC_Web, GC_Web FROM CubeCart_customer WHERE email = ";

    [Fact]
    public void TheStartReportsTheVersionAndClosingTheCounts()
    {
        Ui.Run(() =>
        {
            // The row is cleared first, so the values asserted below can only come from this run.
            Sql("UPDATE CubeCart_customer SET current_version = '', SC_Web = '0', OC_Web = '0', PC_Web = '0', GC_Web = '0' WHERE email = 'user@docvendor.example'");
            Counts("3", "2", "1", "4");
            Form1 form = Ui.Start();
            Assert.Equal(typeof(Form1).Assembly.GetName().Version + ".o\t0\t0\t0\t0", Sql(Row + "'user@docvendor.example'"));
            form.Close();
            // Closing reports the counts in Counts' order: 3 scans, 2 OCRs, 1 PDF, 4 uploads.
            Assert.Equal(typeof(Form1).Assembly.GetName().Version + ".o\t3\t2\t1\t4", Sql(Row + "'user@docvendor.example'"));
        });
    }

    [Fact]
    public void ExitAndLoginReportTheCountsAlsoForAnEmailWithAQuote()
    {
        Ui.Run(() =>
        {
            // The doubled quote is SQL's escape for the apostrophe in the email.
            Sql("INSERT IGNORE INTO CubeCart_customer (email) VALUES ('o''neil@docvendor.example')");
            Counts("5", "6", "7", "8");
            Form1 form = Ui.Start();
            // The config is rewritten after the start, so the exit must read the email with the
            // apostrophe; the next Ui.Start copies the original config back.
            File.WriteAllText(Path.Combine(Ui.Dir, "safs_config.xml"), "<config><user><email>o'neil@docvendor.example</email></user></config>");
            Ui.Menu(form, "axShockwaveFlash2", "Exit");
            Assert.Equal("5\t6\t7\t8", Sql("SELECT SC_Web, OC_Web, PC_Web, GC_Web FROM CubeCart_customer WHERE email = 'o''neil@docvendor.example'"));
            Assert.False(File.Exists(Path.Combine(Ui.Dir, "web_safs_config.xml")));
        });
    }

    [Fact]
    public void AnErrorLogIsAppendedWithTheCpuAndUploadedWhole()
    {
        Ui.Run(() =>
        {
            Ui.Start();
            // The log's file name is built from the email in the config.
            string log = Path.Combine(Ui.Dir, "Logs", "Action_Log_user@docvendor.example.log");
            new Form1.CreateLogFiles().ErrorLog("", "first error");
            new Form1.CreateLogFiles().ErrorLog("", "second error");
            string text = File.ReadAllText(log);
            Assert.Contains("first error", text);
            Assert.Contains("second error", text);
            // The expected CPU name is the value after the colon on the first model name line of
            // /proc/cpuinfo.
            Assert.Contains("-->CPU: " + File.ReadLines("/proc/cpuinfo").First(l => l.StartsWith("model name")).Split(':')[1].Trim(), text);
            // The FTP server's folder, four levels above the test binaries.
            string uploaded = Path.Combine(Ui.Bin, "..", "..", "..", "..", "run", "ftp", Path.GetFileName(log));
            Ui.Pump(() => File.Exists(uploaded) && File.ReadAllText(uploaded) == text, 5000); // the server may still be writing it
            // No Error Log message box may appear when the upload succeeds.
            Assert.DoesNotContain(Ui.Shown, s => s.StartsWith("Error Log"));
        });
    }

    [Fact]
    public void WithTheFtpServerStoppedTheUploadWarningShows()
    {
        Ui.Run(() =>
        {
            Ui.Start();
            // -f matches the whole command line, so the Python FTP server process is stopped.
            Process.Start("pkill", "-f ftp_server.py").WaitForExit();
            try
            {
                Ui.Wait(500);
                new Form1.CreateLogFiles().ErrorLog("", "an error");
                Assert.Contains(Ui.Shown, s => s.StartsWith("Error Log: Your Error Log can not be sent"));
            }
            finally
            {
                // The services are restarted in finally, so later tests find the FTP server
                // running even when the assertion fails.
                Process.Start("bash", Path.Combine(Ui.Bin, "..", "..", "..", "..", "stubs", "services.sh")).WaitForExit();
            }
        });
    }
}
