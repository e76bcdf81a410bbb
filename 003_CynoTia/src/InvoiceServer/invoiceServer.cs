using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Threading;
using EventScheduler;
using RalriLio.Logs;

namespace CynoTia.InvoiceServer
{
    /// <summary>
    /// Loopback-only TCP listener that opens the import window when it receives an "ImportInvoices"
    /// command.
    /// </summary>
    class invoiceServer
    {
        private bool serverRunning = false;
        private TcpListener Server;
        private Thread worker;
        private TcpClient connection = null;
        // The UI thread's context: the import window is created and shown there.
        private SynchronizationContext ui;

        public bool ServerRunning
        {
            get { return serverRunning; }
            set { serverRunning = value; }
        }

        public void startServer()
        {
            serverRunning = true;
            ui = SynchronizationContext.Current;
            worker = new Thread(new ThreadStart(runServer));
            worker.Start();
            
        }

        /// <summary>
        /// Stopping the listener makes the blocked AcceptTcpClient throw, which ends the accept
        /// loop on the worker thread.
        /// </summary>
        public void stopServer()
        {
            serverRunning = false;
            if (Server != null)
                Server.Stop();
        }

        private void runServer() 
        {
            StreamReader sr;
            string command;
            try
            {
                // Only local processes can connect; port 4296 must match whatever client sends the
                // command.
                Server = new TcpListener(IPAddress.Loopback, 4296);

                Server.Start();
                // A stopServer that ran before the listener was assigned found nothing to stop.
                if (!serverRunning) { Server.Stop(); return; }

                do
                {
                    // Continuously check for TCP connections
                    connection = Server.AcceptTcpClient();
                    sr = new StreamReader(connection.GetStream());
                    // Reads up to one character more than the command, so a longer message cannot
                    // match by its prefix; the read stops early when the sender closes. A client
                    // that drops its connection ends only its own read.
                    char[] buffer = new char["ImportInvoices".Length + 1];
                    int total = 0;
                    int read;
                    try
                    {
                        while (total < buffer.Length && (read = sr.Read(buffer, total, buffer.Length - total)) > 0)
                            total += read;
                    }
                    catch (IOException)
                    {
                        total = 0;
                    }
                    // The text must equal the command exactly, with no trailing newline, or it is
                    // ignored.
                    command = new string(buffer, 0, total);

                    // If it's an import invoices command run it
                    if (command == "ImportInvoices")
                    {
                        ui.Post(delegate
                        {
                            eventWindow _ew = new eventWindow(2, new System.Collections.ArrayList());
                            _ew.Show();
                        }, null);
                    }
                    connection.Close();

                } while (this.serverRunning);
            }
            catch (Exception ex)
            {
                // This message is the expected result of stopServer interrupting the accept, so it
                // is not logged.
                if (!ex.Message.Contains("WSACancelBlockingCall"))
                {
                    Log.Add(ex.Message + " Error running invoice server");
                }
            }

            return;
        }
    }
}
