using System;
using System.Configuration;
using POSHelpers;
using QBFC5Lib;
using RalriLio.Logs;

namespace POS2NetPlugin.Logic
{
    /// <summary>
    /// Sets the company file up for the plug-in: the data extensions its items carry.
    /// </summary>
    public class InitialSettings
    {
        private const string OwnerID = "{E32333B4-EC34-4ff6-A36A-9071D2511FD9}";
        private string appID;

        public InitialSettings(string appID)
        {
            this.appID = appID;
        }

        /// <summary>
        /// Registers a text data extension of this name for the given kind of object over the open
        /// session; one that is already registered is left as it is.
        /// </summary>
        public static void RegisterField(string fieldName, ENAssignToObject assignTo)
        {
            try
            {
                IMsgSetRequest request = POSCommunication.CommManager.CreateMsgSetRequest("US", 5, 0);
                request.Attributes.OnError = ENRqOnError.roeContinue;
                IDataExtDefAdd definition = request.AppendDataExtDefAddRq();
                definition.OwnerID.SetValue(OwnerID);
                definition.DataExtName.SetValue(fieldName);
                definition.DataExtType.SetValue(ENDataExtType.detSTR255TYPE);
                definition.AssignToObjectList.Add(assignTo);
                POSCommunication.CommManager.DoRequests(request);
            }
            catch (Exception e)
            {
                Log.Add(e);
            }
        }
    }
}
