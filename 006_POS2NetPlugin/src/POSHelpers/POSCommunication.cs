/*
 * Holds one connection to the point-of-sale company file for the whole process, kept in static
 * fields, through one of two channels: a QBFC session manager, or an XML request processor whose
 * session is identified by a ticket. Callers first call OpenCommunication with a
 * CommunicationType, then use the matching property: CommManager for QBPOSFC, or RequestProcessor
 * together with Ticket for QBPOSXMLRP. Each open first closes whatever was open, so only one
 * channel is live at a time and switching types replaces the previous session. Failures while
 * opening or closing are logged rather than thrown, and opening reports success through its
 * boolean result.
 */
using System;
using Interop.QBXMLRP2;
using QBFC5Lib;

using RalriLio.Logs;

namespace POSHelpers
{
        public class POSCommunication
        {
            /// <summary>
            /// Set only by OpenQBPOSFCConnection. It is reset to null by CloseAllConnections or by
            /// a failed open.
            /// </summary>
            private static QBSessionManagerClass comManager = null;
            /// <summary>
            /// Same lifecycle as comManager, but for the XML channel, whose session is identified
            /// by ticket.
            /// </summary>
            private static RequestProcessor2Class requestProcessor = null;
            /// <summary>
            /// Session ticket returned by the XML channel's BeginSession. Requests sent through
            /// RequestProcessor pass it back in, and EndSession needs it to close that session.
            /// </summary>
            private static string ticket;
            private static string versionValue;

            #region communication types
            /// <summary>
            /// Chooses which of the two static connection fields OpenCommunication fills.
            /// </summary>
            public enum CommunicationType
            {
                QBPOSFC = 1,
                QBPOSXMLRP = 2
            }
            #endregion

            #region destructor
            // desstructor
            ~POSCommunication() { CloseAllConnections(); }
            #endregion

            #region CommManager & RequestProcessor properties
            public static QBSessionManagerClass CommManager
            {
                get
                {

                    // When no QBFC connection is open, a message box is shown but null is still
                    // returned, so the caller receives null and must cope with it.
                    if (comManager == null)
                    {
                        System.Windows.Forms.MessageBox.Show("Please call OpenCommunication with commType parameter set to QBFC\n" +
                            "before using ComManager!", "ComManager not initialized",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    return comManager;
                }
            }

            public static RequestProcessor2Class RequestProcessor
            {
                get
                {
                    // Behaves like CommManager: it warns that the XML connection is missing and
                    // still returns null.
                    if (requestProcessor == null)
                    {
                        System.Windows.Forms.MessageBox.Show("Please call OpenCommunication with commType parameter set to QBXMLRP\n" +
                            "before using RequestProcessor!", "ComManager not initialized",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    }
                    return requestProcessor;
                }
            }

            /// <summary>
            /// Writable from outside. A value written here replaces the ticket that
            /// CloseAllConnections later passes to EndSession.
            /// </summary>
            public static string Ticket
            {

                set
                {
                    ticket = value;
                }
                get
                {
                    return ticket;
                }

            }
            #endregion

            #region opening connection to POS, either via QBFC or XMLRP
            /// <summary>
            /// Returns true only when the requested connection and session were opened. A commType
            /// other than the two enum values falls through to false.
            /// </summary>
            public static bool OpenCommunication(string appID, string appName, string serverName, string companyDataName, string version, CommunicationType commType)
            {
                // allways start off cleaning up any open communication setup
                CloseAllConnections();

                if ((commType == CommunicationType.QBPOSFC) && (requestProcessor != null))
                {
                    System.Windows.Forms.MessageBox.Show("Only one type of communication can be oppend at one time!", "ComManager not initialized",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return false;
                }
                if ((commType == CommunicationType.QBPOSXMLRP) && (comManager != null))
                {
                    System.Windows.Forms.MessageBox.Show("Only one type of communication can be oppend at one time!", "ComManager not initialized",
                            System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                    return false;
                }

                // don't initiate ourselves if we already have some connection
                if ((comManager != null) || (requestProcessor != null))
                    return true;

                // start new session
                ticket = "";

                if (commType == CommunicationType.QBPOSXMLRP)
                {
                    versionValue = version;
                    return OpenXMLRPConnection(appID, appName, serverName, companyDataName, version);
                }
                else if (commType == CommunicationType.QBPOSFC)
                {
                    versionValue = version;
                    return OpenQBPOSFCConnection(appID, appName, serverName, companyDataName, version);
                }
                return false;
            }

            // closes all connections
            public static void CloseAllConnections()
            {
                System.Diagnostics.Debug.WriteLine("Closing connections to QBPOS.!!!");

                // Ending the session and closing the connection each sit in their own try, so a
                // failure in EndSession still lets CloseConnection run. The field is cleared in
                // every case, so the next OpenCommunication starts fresh.
                if (comManager != null)
                {
                    try
                    {
                        comManager.EndSession();
                    }
                    catch (Exception endSessionError)
                    {
                        Log.Add(endSessionError);
                    }

                    try
                    {
                        comManager.CloseConnection();
                    }
                    catch (Exception closeConnectionError)
                    {
                        Log.Add(closeConnectionError);
                    }



                    comManager = null;
                }

                if (requestProcessor != null)
                {
                    try
                    {
                        // Uses the ticket stored by OpenXMLRPConnection. The ticket is not cleared
                        // here; it is only reset when OpenCommunication starts a new session.
                        requestProcessor.EndSession(ticket);
                    }
                    catch (Exception endSessionError)
                    {
                        Log.Add(endSessionError);
                    }

                    try
                    {
                        requestProcessor.CloseConnection();
                    }
                    catch (Exception closeConnectionError)
                    {
                        Log.Add(closeConnectionError);
                    }

                    requestProcessor = null;
                }
            }

            private static bool OpenXMLRPConnection(string appID, string appName, string serverName, string companyDataName, string version)
            {
                try
                {
                    // Connection first, then session: BeginSession opens the named company file
                    // and returns the ticket kept in the static field.
                    requestProcessor = new RequestProcessor2Class();
                    requestProcessor.OpenConnection(appID, appName);
                    try
                    {
                        // all session prameters will be specified when openening a company file
                        // other specific sessions are overridden or used on default settings and 
                        // paramters where some are not set. The desired company file is opened using
                        // the select option
                        ticket = requestProcessor.BeginSession(companyDataName, QBFileMode.qbFileOpenDoNotCare);
                        
                    }
                    catch (Exception sessionTicketError)
                    {
                        // The connection is closed before rethrowing so it does not stay open. The
                        // outer catch then clears requestProcessor, logs the error and returns
                        // false.
                        requestProcessor.CloseConnection();
                        throw sessionTicketError;
                    }

                    return true;
                }
                catch (Exception connOpenError)
                {
                    requestProcessor = null;
                    Log.Add(connOpenError);
                }

                return false;
            }

            private static bool OpenQBPOSFCConnection(string appID, string appName, string serverName, string companyDataName, string version)
            {
                try
                {
                    // Same two-step open as the XML channel, except that QBFC's BeginSession
                    // returns no ticket to keep.
                    comManager = new QBSessionManagerClass();
                    comManager.OpenConnection(appID, appName);
                    try
                    {
                        // all session prameters will be specified when openening a company file
                        // other specific sessions are overridden or used on default settings and 
                        // paramters where some are not set. The desired company file is opened using
                        // the select option
                        comManager.BeginSession(companyDataName, ENOpenMode.omDoNotCare);
                        
                    }
                    catch (Exception sessionTicketError)
                    {
                        // Closed before rethrowing. The outer catch then nulls comManager, so
                        // CommManager afterwards reports the channel as not initialized.
                        comManager.CloseConnection();
                        throw sessionTicketError;
                    }

                    return true;
                }
                catch (Exception connOpenError)
                {
                    comManager = null;
                    Log.Add(connOpenError);
                }

                return false;
            }

            /// <summary>
            /// Joins the three values into key=value pairs separated by semicolons. For serverName
            /// "SHOP\0\0", companyDataName "Main" and version "5" the result is "Computer
            /// Name=SHOP;Company Data=Main;Version=5".
            /// </summary>
            private static string RetreiveConnectionString(string serverName, string companyDataName, string version)
            {
                // NUL characters at either end of the two names are removed, but version is used
                // as given. A null serverName or companyDataName throws when Trim is called.
                string[] connectionStringItems = {
                                               "Computer Name=",
                                               serverName.Trim('\0'),
                                               ";Company Data=",
                                               companyDataName.Trim('\0'),
                                               ";Version=",
                                               version
                                           };

                return connectionStringItems[0] + connectionStringItems[1] + connectionStringItems[2] +
                    connectionStringItems[3] + connectionStringItems[4] + connectionStringItems[5];
            }
            #endregion
            
        }
}
