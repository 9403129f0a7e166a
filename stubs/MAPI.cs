// Stand-in for SendFileTo.MAPI, the mail client handover: the message and its attachments are
// written as an .eml file into an outbox folder (MAPI_OUTBOX, else Outbox beside the program).
using System;
using System.IO;
using System.Net.Mail;
using System.Windows.Forms;

namespace SendFileTo
{
    public class MAPI
    {
        const int MAPI_E_UNKNOWN_RECIPIENT = 14;
        readonly MailMessage message = new MailMessage { From = new MailAddress("scan2office@localhost") };
        bool unresolved;

        public static string Outbox => Environment.GetEnvironmentVariable("MAPI_OUTBOX") ?? Path.Combine(Application.StartupPath, "Outbox");

        // A recipient that cannot be resolved fails the send, as MAPI does.
        public void AddRecipientTo(string address)
        {
            try { message.To.Add(address.Replace(';', ',')); }
            catch (FormatException) { unresolved = true; }
        }

        public void AddAttachment(string fileName) { message.Attachments.Add(new Attachment(new MemoryStream(File.ReadAllBytes(fileName)), Path.GetFileName(fileName))); }

        public int SendMailPopup(string subject, string body)
        {
            if (unresolved) return MAPI_E_UNKNOWN_RECIPIENT;
            message.Subject = subject;
            message.Body = body;
            Directory.CreateDirectory(Outbox);
            new SmtpClient { DeliveryMethod = SmtpDeliveryMethod.SpecifiedPickupDirectory, PickupDirectoryLocation = Outbox }.Send(message);
            return 0;
        }
    }
}
