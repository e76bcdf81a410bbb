/*
 * Static helpers that keep no state between calls: deleting installer leftovers from the NetStores
 * folder, sending a mail message over SMTP, and fetching a web page as text. Each call builds its
 * own objects.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Mail;
using System.Windows.Forms;

namespace CynoTia.Tools
{
    public static class staticTools
    {

        /// <summary>
        /// Removes installer leftovers from the shared LorriZo folder; a missing file is skipped,
        /// but a failed delete throws to the caller.
        /// </summary>
        public static void cleanupInstall()
        {
            // The full path is rebuilt for each check and delete; if a delete throws, the method
            // stops and later files are not tried.
            if (File.Exists(@"" + Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + @"\NetStores\setup.exe"))
                File.Delete(@"" + Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + @"\NetStores\setup.exe");

            if (File.Exists(@"" + Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + @"\NetStores\Interop.IWshRuntimeLibrary.dll"))
                File.Delete(@"" + Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + @"\NetStores\Interop.IWshRuntimeLibrary.dll");

            if (File.Exists(@"" + Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + @"\NetStores\POS2Net License Agreement Final.rtf"))
                File.Delete(@"" + Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles) + @"\NetStores\POS2Net License Agreement Final.rtf");
        }

        /// <summary>
        /// Builds the message from the four arguments, with reply as the sender, and sends it
        /// through an SmtpClient.
        /// </summary>
        public static void sendEmail(string reply, string address, string subject, string message)
        {
            string host = string.Empty;
            string username = string.Empty;
            string password = string.Empty;

            MailMessage mail = new MailMessage(reply, address, subject, message);
            SmtpClient client = new SmtpClient(host);
            client.Credentials = new NetworkCredential(username, password);
            // Any exception from Send is caught and dropped, so the caller learns nothing of a
            // failed delivery.
            try
            {
                client.Send(mail);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the whole response body as a string. On any error it shows the exception message
        /// in a message box and returns string.Empty, which content was given at the start.
        /// </summary>
        public static string requestPage(string url) 
        {
            string content = string.Empty;

            try
            {
                HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(url);
                webRequest.KeepAlive = true;
                // A timeout of -1 means no limit, so GetResponse blocks the calling thread until
                // the server answers or the connection fails.
                webRequest.Timeout = -1;
                WebResponse webResponse = webRequest.GetResponse();
                Stream webStream = webResponse.GetResponseStream();
                StreamReader sReader = new StreamReader(webStream);
                content = sReader.ReadToEnd();
                webResponse.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }

            return content;
        }

    }
}
