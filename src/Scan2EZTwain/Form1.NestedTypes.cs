/*
 * Gathers details about the machine, the TWAIN sources and the saved scan settings, appends them
 * with an error message to a log file named after the customer email, then uploads that whole file
 * by FTP. CreateLogFiles takes its snapshot of timestamp, version strings, config email and
 * settings once, in its constructor. ErrorLog later reads only those fields, so an instance
 * reports the state as it was when it was built. The same email names both the local file and the
 * uploaded copy. The nested helper types pair display names with values, and RECT mirrors a native
 * rectangle for interop.
 */
namespace Scan2EZTwain
{
    using Dosadi.EZTwain;
    using Microsoft.Win32;
    using System;
    using System.IO;
    using System.Net;
    using System.Runtime.InteropServices;
    using System.Text;
    using System.Windows.Forms;
    using System.Xml;

    public partial class Form1 : Form
    {
        private partial class userData
        {
            public int Value
            {
                get
                {
                    return this._value;
                }
                set
                {
                    this._value = value;
                }
            }
            public string Name
            {
                get
                {
                    return this._name;
                }
                set
                {
                    this._name = value;
                }
            }
            public userData(string name, int value)
            {
                this._name = name;
                this._value = value;
            }
            /// <summary>
            /// Returning only the name makes a list or combo box holding these items display the
            /// name instead of the type name.
            /// </summary>
            public override string ToString()
            {
                return this._name;
            }
        }
        /// <summary>
        /// Pairs a display name with a flag; ToString returns only the name, so list controls show
        /// the name while Value stays available to code.
        /// </summary>
        private class userDataBool
        {
            private bool _value;
            private string _name;
            public bool Value
            {
                get
                {
                    return this._value;
                }
                set
                {
                    this._value = value;
                }
            }
            public string Name
            {
                get
                {
                    return this._name;
                }
                set
                {
                    this._name = value;
                }
            }
            public userDataBool(string name, bool value)
            {
                this._name = name;
                this._value = value;
            }
            public override string ToString()
            {
                return this._name;
            }
        }
        /// <summary>
        /// Every field is filled at construction, so create a new instance for each error if the
        /// logged timestamp and settings must be current.
        /// </summary>
        public class CreateLogFiles
        {
            private string sLogFormat;
            private string sErrorTime;
            private string sApp_Name;
            private string sApp_Info;
            private string sTWAIN_Info;
            private string sOCR_Info;
            private string sCust_Email;
            private string sScanPath;
            private string sOCRLANG;
            private string sDESKEW;
            private string sQUALITY;
            private string sRES;
            private string sCOL;
            private string sSKIP;
            private string sIMAGENAME;
            private string sDUP;
            private string sFED;
            public CreateLogFiles()
            {
                // Captured once here, so every ErrorLog call on this instance stamps the time the
                // object was created, not the time of the error.
                this.sLogFormat = DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString() + " ==> ";
                this.sErrorTime = DateTime.Now.Year.ToString() + DateTime.Now.Month.ToString() + DateTime.Now.Day.ToString();
                this.sApp_Name = Properties.Settings.Default.Prod_Name;
                Version version = new Version(Application.ProductVersion);
                this.sApp_Info = version.Major + "." + version.Minor + " R:" + version.Revision + " - B:" + version.Build;
                this.sTWAIN_Info = Properties.Settings.Default.Twain_Info;
                this.sOCR_Info = Properties.Settings.Default.OCR_Info;
                string configPath = Application.StartupPath + "\\safs_config.xml";
                // ReadWrite sharing lets the config be read while another process has it open for
                // writing. The file must exist in the startup folder and contain a config element
                // whose first child has an email node, otherwise this constructor throws and no
                // logger is created.
                FileStream stream = new FileStream(configPath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                XmlDocument xmlDocument = new XmlDocument();
                xmlDocument.Load(stream);
                XmlNodeList nodeList = xmlDocument.GetElementsByTagName("config");
                // The email becomes part of the log file name, so each customer address gets its
                // own log file locally and under the same name on the server.
                this.sCust_Email = nodeList[0].FirstChild.SelectSingleNode("email").InnerText;
                stream.Close();
                stream.Dispose();
                this.sScanPath = Properties.Settings.Default.ScanPath;
                this.sOCRLANG = Properties.Settings.Default.Lang;
                this.sDESKEW = Properties.Settings.Default.Deskew;
                this.sQUALITY = Properties.Settings.Default.Quality;
                this.sRES = Properties.Settings.Default.Resolution;
                this.sCOL = Properties.Settings.Default.Colour;
                this.sSKIP = Properties.Settings.Default.Skippages;
                this.sIMAGENAME = Properties.Settings.Default.Imagename;
                this.sDUP = Properties.Settings.Default.Duplex;
                this.sFED = Properties.Settings.Default.Feeder;
            }
            public void ErrorLog(string sPathName, string sErrMsg)
            {
                StringBuilder stringBuilder = new StringBuilder();
                string scannerName = "";
                // Walks every TWAIN source; the buffer is refilled on each call, so after the loop
                // scannerName holds only the last source reported. If the list is obtained but
                // yields no names, it stays empty.
                if (EZTwain.GetSourceList())
                {
                    // Gives the native call room to write a name before each call.
                    stringBuilder.EnsureCapacity(SOURCE_NAME_SIZE);
                    while (EZTwain.GetNextSourceName(stringBuilder))
                    {
                        scannerName = stringBuilder.ToString();
                        stringBuilder.EnsureCapacity(SOURCE_NAME_SIZE);
                    }
                }
                else
                {
                    // Without a source list, the log records this text in place of a scanner name.
                    scannerName = "No TWAIN devices found";
                }
                Version version = Environment.OSVersion.Version;
                // Opens the first CPU's description key read-only, so its brand string can be read
                // below.
                RegistryKey registryKey = Registry.LocalMachine.OpenSubKey("HARDWARE\\DESCRIPTION\\System\\CentralProcessor\\0");
                // The Logs folder under the startup folder must already exist, because FileStream
                // does not create folders.
                string logPath = Application.StartupPath + "\\Logs\\Action_Log_" + this.sCust_Email + ".log";
                // Append creates the file if needed and writes at its end, so the log grows with
                // each error. FileShare.None makes any other open of this file fail until the
                // writer is closed.
                FileStream stream = new FileStream(logPath, FileMode.Append, FileAccess.Write, FileShare.None);
                StreamWriter logWriter = new StreamWriter(stream);
                // The entry is built as 57 alternating label and value strings and written in one
                // Write call. When adding a field, keep the indexes contiguous and grow the array
                // with them; an unfilled slot is concatenated as empty text.
                string[] logParts = new string[57];
                logParts[0] = "\r\n";
                logParts[1] = this.sLogFormat;
                logParts[2] = "\r\n==>System OS:";
                logParts[3] = Environment.OSVersion.ToString();
                logParts[4] = "\r\n-->OS Major:";
                logParts[5] = version.Major.ToString();
                logParts[6] = "\r\n-->OS Minor:";
                logParts[7] = version.Minor.ToString();
                logParts[8] = "\r\n-->OS Rev:";
                logParts[9] = version.Revision.ToString();
                logParts[10] = "\r\n-->OS Build:";
                logParts[11] = version.Build.ToString();
                logParts[12] = "\r\n-->.Net Framework Ver:";
                logParts[13] = Environment.Version.ToString();
                logParts[14] = "\r\n==>Hardware:\r\n-->CPU: ";
                logParts[15] = (string)registryKey.GetValue("ProcessorNameString");
                registryKey.Close();
                logParts[16] = "\r\n-->S2S Available RAM:";
                // Records this process's working set in bytes.
                logParts[17] = Environment.WorkingSet.ToString();
                logParts[18] = "\r\n-->Scanner Name:";
                logParts[19] = scannerName;
                logParts[20] = "\r\n-->Machine Name:";
                logParts[21] = Environment.MachineName;
                logParts[22] = "\r\n-->Machine UserName:";
                logParts[23] = Environment.UserName;
                logParts[24] = "\r\n-->Domain Name:";
                logParts[25] = Environment.UserDomainName;
                logParts[26] = "\r\n==>S2S App Name:";
                logParts[27] = this.sApp_Name;
                logParts[28] = "\r\n==>S2S App Ver:";
                logParts[29] = this.sApp_Info;
                logParts[30] = "\r\n==>TWAIN DLL Ver:";
                logParts[31] = this.sTWAIN_Info;
                logParts[32] = "\r\n==>OCR DLL Ver: ";
                logParts[33] = this.sOCR_Info;
                logParts[34] = "\r\n==>My Settings:\r\n-->Home Folder:";
                logParts[35] = this.sScanPath;
                logParts[36] = "\r\n-->OCR Lang:";
                logParts[37] = this.sOCRLANG;
                logParts[38] = "\r\n-->Deskew:";
                logParts[39] = this.sDESKEW;
                logParts[40] = "\r\n-->Quality:";
                logParts[41] = this.sQUALITY;
                logParts[42] = "\r\n-->Resolution:";
                logParts[43] = this.sRES;
                logParts[44] = "\r\n-->Colour:";
                logParts[45] = this.sCOL;
                logParts[46] = "\r\n-->Skip Pages:";
                logParts[47] = this.sSKIP;
                logParts[48] = "\r\n-->Image naming:";
                logParts[49] = this.sIMAGENAME;
                logParts[50] = "\r\n-->Duplex:";
                logParts[51] = this.sDUP;
                logParts[52] = "\r\n-->Feeder Type:";
                logParts[53] = this.sFED;
                logParts[54] = "\r\n";
                logParts[55] = sErrMsg;
                logParts[56] = "\r\n";
                logWriter.Write(string.Concat(logParts));
                logWriter.Flush();
                // Closing the writer also closes the underlying stream, which releases the
                // exclusive lock before the same file is reopened for upload below.
                logWriter.Close();
                // Any failure in the upload lands in the catch and shows the same warning. By then
                // the local log entry is already written.
                try
                {
                    string username = "YOUR_FTP_USERNAME";
                    string password = "YOUR_FTP_PASSWORD";
                    string ftpHost = "ftp://ftp.logs.example";
                    // Rebuilds the path ErrorLog just wrote, so the upload always sends the file
                    // for this customer email.
                    string fileName = Application.StartupPath + "\\Logs\\Action_Log_" + this.sCust_Email + ".log";
                    // The target URI is the host followed by "./", "/" and the bare file name, so
                    // the server copy carries the local file's name.
                    FtpWebRequest ftpWebRequest = (FtpWebRequest)WebRequest.Create(ftpHost + "./" + "/" + Path.GetFileName(fileName));
                    // STOR sends the whole local file, which holds every appended entry, so each
                    // call resends the full log history.
                    ftpWebRequest.Method = "STOR";
                    ftpWebRequest.Credentials = new NetworkCredential(username, password);
                    // Active mode: the server opens the data connection back to this machine.
                    // UseBinary sends the bytes unchanged, and KeepAlive false closes the control
                    // connection after this request.
                    ftpWebRequest.UsePassive = false;
                    ftpWebRequest.UseBinary = true;
                    ftpWebRequest.KeepAlive = false;
                    FileStream fileStream = File.OpenRead(fileName);
                    // The file is read fully into memory with one Read call before the request
                    // stream is opened.
                    byte[] fileBytes = new byte[fileStream.Length];
                    fileStream.Read(fileBytes, 0, fileBytes.Length);
                    fileStream.Close();
                    Stream requestStream = ftpWebRequest.GetRequestStream();
                    requestStream.Write(fileBytes, 0, fileBytes.Length);
                    requestStream.Close();
                }
                catch (Exception)
                {
                    MessageBox.Show("Your Error Log can not be sent to WelleTix Technical Support because your Firewall is blocking it", "Error Log", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }
        private delegate void FillResult();
        /// <summary>
        /// Sequential layout keeps the four ints in declared order, so the struct matches a native
        /// left, top, right, bottom rectangle when marshalled.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }
        private delegate void SetPercent(int percent);
        private delegate void SetTextCallback(string text);
    }
}
