// Stand-in for the Google Docs service (Google.GData.Client, Google.GData.Documents): an upload
// copies the file into a local folder that stands for the account (GDOCS_ACCOUNT_DIR, else
// GoogleDocs beside the program).
using System;
using System.IO;
using System.Windows.Forms;

namespace Google.GData.Client
{
    public class Service
    {
        protected string user;
        public Service(string applicationName) { }
        public void setUserCredentials(string username, string password) { user = username; }
    }
}

namespace Google.GData.Documents
{
    public class DocumentsService : Google.GData.Client.Service
    {
        public static string AccountFolder => Environment.GetEnvironmentVariable("GDOCS_ACCOUNT_DIR") ?? Path.Combine(Application.StartupPath, "GoogleDocs");

        public DocumentsService(string applicationName) : base(applicationName) { }

        public void UploadDocument(string fileName, string documentName)
        {
            string folder = Path.Combine(AccountFolder, user ?? "");
            Directory.CreateDirectory(folder);
            File.Copy(fileName, Path.Combine(folder, documentName), true);
        }
    }
}
