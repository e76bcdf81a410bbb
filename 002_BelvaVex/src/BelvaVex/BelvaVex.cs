/*
 * Sends point-of-sale data to the LorriZo SOAP service and pulls sales receipts back, writing each
 * step into a status box through the inherited ShowProgress. Every runCommand overload follows the
 * same path: get the password from settings or by prompting with passwordBox, build a
 * LorriZoService proxy, check that a service URL is configured, then act on the command string. A
 * successful call saves connOK as Y, and most exit paths set the shared CriptedLocal.proccessing
 * flag to false. Exceptions, including a canceled login, are logged and turned into a false
 * return.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using UIHelpers;
using System.Xml;
using RalriLio.Logs;
using System.Configuration;

namespace BelvaVex{
    public class BelvaVex : QBFrmProgress{
		/// <summary>
		/// Passed to setStatusBox at the start of each runCommand so that ShowProgress writes into
		/// it.
		/// </summary>
		private RichTextBox status;

		public BelvaVex(RichTextBox statusBox){
			this.status = statusBox;
		}

        /// <summary>
        /// Uploads one XML string for exportCustomers or exportItems, or sends it as an address for
        /// storeIP. Null or empty xml, an empty userName setting or an unknown command does no work
        /// and still returns true. False means an exception was caught and logged.
        /// </summary>
        public bool runCommand(string xml, string command){
            if (xml != null && xml != ""){
                this.setStatusBox(status);
            try{
                    string _password;
                    // All the work depends on a stored user name. The other two overloads do not
                    // check this setting.
                    if (System.Configuration.settingsHandler.getSetting("userName") != ""){
                        _password = System.Configuration.settingsHandler.getSetting("password").Trim();
                        // A blank stored password opens the passwordBox prompt. Its "-1" result
                        // means the user canceled or closed the window.
                        if (_password == ""){
                            passwordBox pass = new passwordBox();
                            _password = pass.getPassword();
                        }
                        if (_password != "-1"){
                            LorriZoService _service = new LorriZoService();
                            if (System.Configuration.settingsHandler.getSetting("webServiceURL").Trim() != ""){
                                // A timeout of -1 is infinite for the proxy, so the client never
                                // cuts off a long upload. The call blocks this thread until the
                                // service answers.
                                _service.Timeout = -1;
                                if (command == "exportCustomers"){
                                    ShowProgress("\nExporting customer to POS2Net web service...");
                                    // Lets the form repaint the progress text before the blocking
                                    // web call.
                                    Application.DoEvents();
                                    _service.Url = System.Configuration.settingsHandler.getSetting("webServiceURL").Trim();
                                        _service.PutCustomers(
                                            System.Configuration.settingsHandler.getSetting("userName").Trim(), 
                                            _password,
                                            xml);
                                        ShowProgress("completed.");
                                        ShowProgress("\n\nExport finished successfully.", System.Drawing.Color.Green);
                                        // This line runs only if PutCustomers returned without
                                        // throwing. The service's reply string is ignored.
                                        System.Configuration.settingsHandler.saveSetting("connOK", "Y");
                                        System.Configuration.CriptedLocal.proccessing = false;
                                    }
                                        
                                        
                                if (command == "exportItems"){
                                    ShowProgress("\nExporting items to POS2Net WebService...");
                                    Application.DoEvents();
                                    _service.PutItems(
                                        System.Configuration.settingsHandler.getSetting("userName").Trim(), 
                                        _password,
                                        xml);
                                    ShowProgress("completed.");
                                    ShowProgress("\n\nExport finished successfully.", System.Drawing.Color.Green);
                                    System.Configuration.settingsHandler.saveSetting("connOK", "Y");
                                    System.Configuration.CriptedLocal.proccessing = false;
                                };
                                // storeIP sends the xml argument as the address text. This branch
                                // shows no progress and changes neither connOK nor the proccessing
                                // flag.
                                if (command == "storeIP") {
                                    string _userName = System.Configuration.settingsHandler.getSetting("userName").Trim();
                                    _service.storeIPAddress(
                                        System.Configuration.settingsHandler.getSetting("userName").Trim(), 
                                        _password,
                                        xml);
                                }
                            }
                            else{
                                // No exception is thrown here, so a missing URL is reported in a
                                // message box and the method still returns true.
                                MessageBox.Show("There is no LorriZo Web Service URL setup. Please specify the WebService URL to use.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                System.Configuration.CriptedLocal.proccessing = false;
                            }
                        }else{
                            // Throwing sends a cancel through the same catch as a service error,
                            // so the user sees a red error line and the method returns false.
                            throw new Exception("LorriZo Store Account login canceled");
                        }
                    }
                }
                catch (Exception ex){
                    // Closes the progress line that was open when the call failed, then writes the
                    // error in red and logs the exception.
                    ShowProgress("completed.");
                    ShowProgress("\n\n[Error]: web service function failed! " + ex.Message, System.Drawing.Color.Red);
                    RalriLio.Logs.Log.Add(ex);
                    System.Configuration.CriptedLocal.proccessing = false;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Uploads a batch of item XML chunks and then the department list, converting each chunk
        /// with ToString. Null or empty xmlLists returns true without doing anything. For example,
        /// three chunks with update true make three UpdateItems calls, then one PutDepartments call
        /// if departmentList has content.
        /// </summary>
        public bool runCommand(ArrayList xmlLists, string command, bool update, XmlDocument departmentList)
		{
			if (xmlLists != null && xmlLists.Count > 0)	{
                // Points the settings store at settings.xml before this call reads any setting.
                CriptedLocal.file = "settings.xml";
				this.setStatusBox(status);
				try{
					string _password = System.Configuration.settingsHandler.getSetting("password").Trim();
					if (_password == ""){
						passwordBox pass = new passwordBox();
						_password = pass.getPassword();
					}

					if (_password != "-1"){
						LorriZoService _service = new LorriZoService();
						if (System.Configuration.settingsHandler.getSetting("webServiceURL").Trim() != ""){
							_service.Timeout = -1;
						
							if (command == "exportItems"){
								this.ShowProgress("\nExporting items to POS2Net WebService...");
								Application.DoEvents();
                                bool uploadDepartments = false;
								// Each chunk is a separate call. If chunk 2 of 3 throws, chunk 3
								// and the department upload are skipped, and chunk 1 stays
								// uploaded.
								for (int i = 0 ; i < xmlLists.Count; i++){
                                    if (update)
                                    {
										_service.UpdateItems(
											System.Configuration.settingsHandler.getSetting("userName").Trim(), 
											_password,
											xmlLists[i].ToString());
                                    }
                                    else {
                                        _service.PutItems(
                                            System.Configuration.settingsHandler.getSetting("userName").Trim(),
                                            _password,
                                            xmlLists[i].ToString());
                                    }
									// These lines run once per chunk, so connOK becomes Y after
									// the first chunk that succeeds, even if a later chunk fails.
									System.Configuration.settingsHandler.saveSetting("connOK", "Y");
									System.Configuration.CriptedLocal.proccessing = false;
								}
                                // An empty department document skips this upload. A null
                                // departmentList throws here and is caught like a service error,
                                // so the method returns false.
                                if (!departmentList.InnerXml.Equals(""))
                                {
                                    this.ShowProgress("completed.");
                                    this.ShowProgress("\nExporting department list to POS2Net WebService...");
                                    _service.PutDepartments(
                                        System.Configuration.settingsHandler.getSetting("userName").Trim(),
                                        _password,
                                        departmentList.InnerXml.ToString());
                                }
							}
						}
						else{
							System.Windows.Forms.MessageBox.Show("There is no LorriZo Web Service URL setup. Please specify the WebService URL to use.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
							System.Configuration.CriptedLocal.proccessing = false;
						}
					}
					else{
						throw new Exception("LorriZo Store Account login canceled");
					}
				}
				catch (Exception ex){
					this.ShowProgress("completed.");
					this.ShowProgress("\n\n[Error]: web service function failed! " + ex.Message, System.Drawing.Color.Red);
					RalriLio.Logs.Log.Add(ex);
					System.Configuration.CriptedLocal.proccessing = false;
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Downloads sales receipts newer than lastSynchedID and parses them into doc. doc is
		/// created before the try, so every return hands back a document. It is empty when the
		/// command is not importInvoices or no URL is set.
		/// </summary>
		public bool runCommand(string command, out XmlDocument doc, string lastSynchedID){
			this.setStatusBox(status);
			CriptedLocal.file = "settings.xml";
			doc = new XmlDocument();
			try{
				string _password = System.Configuration.settingsHandler.getSetting("password").Trim();
				if (_password == ""){
					passwordBox pass = new passwordBox();
					_password = pass.getPassword();
				}
				if (_password != "-1"){
					LorriZoService _service = new LorriZoService();
					if (System.Configuration.settingsHandler.getSetting("webServiceURL").Trim() != ""){
						_service.Timeout = -1;
						if (command == "importInvoices"){
							this.ShowProgress("Retrieving sales receipts list from POS2Net web service...");
							Application.DoEvents();
							// The reply bytes are decoded as UTF-8 before parsing.
							doc.LoadXml(
								System.Text.Encoding.UTF8.GetString(
								_service.GetOrders(
								System.Configuration.settingsHandler.getSetting("userName").Trim(),
								_password,
								lastSynchedID))
								);
							this.ShowProgress("completed.");
							System.Configuration.settingsHandler.saveSetting("connOK", "Y");
							System.Configuration.CriptedLocal.proccessing = false;
						}
					}
					else{
						System.Windows.Forms.MessageBox.Show("There is no LorriZo Web Service URL setup. Please specify the WebService URL to use.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
						System.Configuration.CriptedLocal.proccessing = false;
					}
				}
				else{
					// The flag is cleared here before the throw, and the catch clears it again.
					CriptedLocal.proccessing = false;
					throw new Exception("LorriZo Store Account login canceled");
				}
			}
			catch (Exception ex) {
				this.ShowProgress("completed.");
				this.ShowProgress("\n\n[Error]: web service function failed! " + ex.Message, System.Drawing.Color.Red);
				RalriLio.Logs.Log.Add(ex);
				System.Configuration.CriptedLocal.proccessing = false;
				return false;
			}
			return true;
		}
    }
}
