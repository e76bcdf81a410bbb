using System.ComponentModel;
using System.IO;
using System.Net;

namespace FTP_ProgressBar
{
    /// <summary>What one upload needs: the server folder (an ftp:// URL), the login and the file to send.</summary>
    public class FtpSettings
    {
        public string Host;
        public string Username;
        public string Password;
        public string SourceFile;
    }

    /// <summary>
    /// Uploads the file that the FtpSettings passed to RunWorkerAsync names into the folder its
    /// Host names, under the file's own name.
    /// </summary>
    public class FtpProgress : BackgroundWorker
    {
        protected override void OnDoWork(DoWorkEventArgs e)
        {
            FtpSettings settings = (FtpSettings)e.Argument;
            FtpWebRequest request = (FtpWebRequest)WebRequest.Create(settings.Host.TrimEnd('/') + "/" + Path.GetFileName(settings.SourceFile));
            request.Method = WebRequestMethods.Ftp.UploadFile;
            request.Credentials = new NetworkCredential(settings.Username, settings.Password);
            byte[] content = File.ReadAllBytes(settings.SourceFile);
            using (Stream upload = request.GetRequestStream())
                upload.Write(content, 0, content.Length);
            request.GetResponse().Close();
        }
    }
}
