/*
 * Sends status output to WinForms controls from any thread and checks a stored timestamp against
 * settings. Each UI method tests InvokeRequired; if it is true, the method re-invokes itself
 * through a matching delegate on the control's thread, and otherwise it updates the control
 * directly. setStatusBox must run before either ShowProgress overload, since rtfMessages has no
 * default. The progress bar starts as a detached ProgressBar until setStatusBar supplies the
 * visible one. dataFreshTest reads its values through CriptedLocal.
 */
namespace POS2NetPlugin{using System; using System.Security.Cryptography; using System.Configuration; using System.Drawing.Imaging; using System.Drawing; using System.Windows.Forms; public class tools {
#region Delegates
private delegate void SetTextCallback(string text);
private delegate void clearStatusCallback();
private delegate void IncrimentProgressCallback(int value);
private delegate void SetProgressLimitCallback(int limit);
private delegate int getProgressLimitCallback();
private delegate void resetProgressBarCallback();
private delegate void SetTxtCallback(string text, Color textColor);
#endregion
#region Data Members
private ProgressBar progress = new ProgressBar();
private RichTextBox rtfMessages;
#endregion
#region Show Messages Methods
/// <summary>
/// Sets the selection color to black before appending, so this text is not shown in the color of an
/// earlier colored message.
/// </summary>
public void ShowProgress(string text){if(this.rtfMessages.InvokeRequired) {SetTextCallback d = new SetTextCallback(ShowProgress);this.rtfMessages.Invoke(d, new object[]{text});}else{this.rtfMessages.SelectionColor = System.Drawing.Color.Black;this.rtfMessages.AppendText(text);}}
public void setStatusBar(ProgressBar statusbar){this.progress = statusbar;}
/// <summary>
/// Step is overwritten on each call, so the bar advances by value; PerformStep stops at Maximum.
/// </summary>
public void IncrimentProgress(int value){if(progress.InvokeRequired) {IncrimentProgressCallback d = new IncrimentProgressCallback(IncrimentProgress);this.progress.Invoke(d, new object[]{value});}else{this.progress.Step = value;this.progress.PerformStep();}}
public void resetProgressBar(){if (progress.InvokeRequired) {resetProgressBarCallback d = new resetProgressBarCallback(resetProgressBar);this.progress.Invoke(d);}else{this.progress.Value = 0;}}
public void SetProgressLimit(int limit){if (progress.InvokeRequired) {SetProgressLimitCallback d	= new SetProgressLimitCallback(SetProgressLimit);this.progress.Invoke(d, new object[]{limit});}else{this.progress.Maximum = limit;}}
public int getProgressLimit(){if (this.progress.InvokeRequired) {getProgressLimitCallback d	= new getProgressLimitCallback(getProgressLimit);this.progress.Invoke(d);}else{return this.progress.Maximum;}return this.progress.Maximum;}
public void ShowProgress(string text, Color textColor){if(this.rtfMessages.InvokeRequired) {SetTxtCallback d = new SetTxtCallback(ShowProgress);this.rtfMessages.Invoke(d, new object[]{text, textColor});}else{this.rtfMessages.SelectionColor = textColor;this.rtfMessages.AppendText(text);}}
public void setStatusBox(RichTextBox statusbox){this.rtfMessages = statusbox;}
#endregion
#region Check Methods
/// <summary>
/// Returns true at once when NeverExpire is the string "True". Otherwise the result starts true,
/// and each check below can only turn it false.
/// </summary>
public bool dataFreshTest(int type){bool dataExpired = true;
if(CriptedLocal.AppSettings["NeverExpire"] == "True") {dataExpired = true;}else{
//Set the path for the settings file.
CriptedLocal.file="settings.xml"; //ENCRYPTED

string dbStored = string.Empty;
// Type 0 reads DBStored and type 1 reads DBCStored; any other type leaves the value empty and the
// result false.
if(type == 0){if(CriptedLocal.AppSettings["DBStored"] != null && CriptedLocal.AppSettings["DBStored"] != ""){dbStored = CriptedLocal.AppSettings["DBStored"];}}
if(type == 1){if(CriptedLocal.AppSettings["DBCStored"] != null && CriptedLocal.AppSettings["DBCStored"] != ""){dbStored = CriptedLocal.AppSettings["DBCStored"];}}
if(dbStored != string.Empty){
string dbRate = CriptedLocal.AppSettings["DBRate"]; //ENCRYPTED

double leftTimee = 0.00;
// The stored value has the form day-hour:minute, e.g. 5-14:20. The day must match the current day
// of the month as ToString writes it, so 05 never matches 5.
string tickeDay =dbStored.Substring(0, dbStored.IndexOf("-"));
if(tickeDay != DateTime.Now.Day.ToString()) dataExpired=false;
if(dbRate != "" && dbRate != null) {
// DBRate counts minutes; divided by 60 it extends the stored hour, e.g. 30 turns hour 14 into
// 14.5, and the result becomes false only once the current hour is above that.
leftTimee = double.Parse(dbRate)/60;
string getTickedHour = dbStored.Substring(dbStored.IndexOf("-") + 1, dbStored.IndexOf(":") - dbStored.IndexOf("-") - 1);
if(getTickedHour != "" && getTickedHour != null){
double ticketHour = int.Parse(getTickedHour) + leftTimee;
if(ticketHour < DateTime.Now.Hour){dataExpired = false;}}
string getTickedMinute = dbStored.Substring(dbStored.IndexOf(":")+1,dbStored.Length - dbStored.IndexOf(":") - 1);
// With DBRate above 60 the minute check is skipped. Otherwise, e.g. stored minute 20, rate 30 and
// current minute 55, the difference 35 exceeds 30 and makes the result false. The minute
// difference ignores the hour.
if(getTickedMinute != "" && getTickedMinute != null) if(int.Parse(dbRate)>60){}else if((DateTime.Now.Minute - int.Parse(getTickedMinute)) > int.Parse(dbRate)) dataExpired = false;}}else {dataExpired=false;}}return dataExpired;}
#endregion
}}
