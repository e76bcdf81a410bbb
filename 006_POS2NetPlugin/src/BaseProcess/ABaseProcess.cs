/*
 * Drives one synchronization run over the objects an IReader yields. StartProcessing opens a
 * session, loads what the subclass needs, and turns each read object into a request chosen by its
 * action. It hands the requests to the subclass in batches, then reports a result code and closes
 * the session. Subclasses supply the session, request-building, batch-sending and memory-clearing
 * steps. The base class keeps the running counter, the batch size and the error code that can end
 * the loop, and it writes progress text through the tools instance given to the constructor.
 */
using System;
using System.Data.SqlClient;
using POS2NetPlugin;
using BusinessObjects;
using ReaderObjects;
using System.Drawing;

namespace BaseProcess
{
	/// <summary>
	/// Summary description for ABaseProcess.
	/// </summary>
	public abstract class ABaseProcess
	{
		protected IReader reader;
		/// <summary>
		/// Objects per batch; a subclass may change it before StartProcessing, and both the flush
		/// points and the progress ranges follow it.
		/// </summary>
		protected int batchCount = 10;
		private int objectLimit = 0;
		/// <summary>
		/// The count the reader reported at construction. When it is above zero, the object with
		/// this ordinal forces a flush and the messages read "x-y of n".
		/// </summary>
		private int receivedObjects = 0;
		protected int counter = 0;
		protected int lastLimit = 0;
		private string currentObject = "Object";
		/// <summary>
		/// Run outcome, as the closing messages show: 0 success, 1 warnings, 2 errors, 3 aborted.
		/// At 2 or above the read loop stops.
		/// </summary>
		protected int errCode = 0;
		private tools t;
		protected bool showErrorAlert;
		private bool useErrorReporting;

		public ABaseProcess(IReader reader, bool useErrorReporting, tools T)
		{
			this.reader = reader;
			this.t = T;
			this.showErrorAlert = false;
			this.useErrorReporting = useErrorReporting;
			this.errCode = 0;
			// With a null reader both counts stay 0 and StartProcessing does nothing.
			if(this.reader != null)
			{
				this.objectLimit = this.reader.GetObjectCount();
				this.receivedObjects = this.objectLimit;
			}
		}

		public void ShowProgress(string text, bool performProgress)
		{
		}

		public virtual void StartProcessing()
		{
			if(this.reader != null)
			{
					// A reader already at error 2 ends the run before any session is opened, so
					// CloseSession is not called either.
					if(this.reader == null || this.reader.ErrCode == 2)
					{
						return;
					}

					this.OpenSession();
					this.RetreiveNeededObjects();

					// Ceiling of the count over the batch size, e.g. 23 objects at 10 per batch
					// gives 3.
					if(this.objectLimit % this.batchCount > 0)
						this.objectLimit = this.objectLimit/this.batchCount + 1;
					else
						this.objectLimit = this.objectLimit/this.batchCount;
					int firstLimit = 0;
					// True means nothing is waiting to be sent; it starts true so that a reader
					// yielding nothing triggers no final flush.
					bool flag = true;
					while(this.reader.Read() && this.errCode < 2)
					{
						flag = false;
						// Counted even when the reader yields a null object, so the progress
						// ranges include items that failed to load.
						this.counter++;
						if(this.reader.CurrentObject != null)
						{
							this.AddRequest(this.reader.CurrentObject);
							this.currentObject = this.reader.CurrentObject.Name;
						}
						// Flushes at every multiple of batchCount or at the last expected object:
						// with 23 objects this sends 1-10, 11-20 and 21-23, leaving flag true.
						if((this.counter >= this.batchCount && this.counter % this.batchCount == 0) || this.counter == this.receivedObjects)
						{
							if(this.receivedObjects > 0)	
								t.ShowProgress("\nSynchronizing " + (firstLimit + 1).ToString() + "-" + this.counter.ToString() + " of " + this.receivedObjects.ToString() + " " + this.currentObject.ToLower() + "s ...");
							else
								t.ShowProgress("\nSynchronizing " + this.currentObject.ToLower() + "s " + (firstLimit + 1).ToString() + " to " + this.counter.ToString() + " ...");

							ProcessAndClear();

							flag = true;
							firstLimit = this.counter;
						}
					}
					// Sends the remainder when the count was unknown (0) or the reader returned
					// more than it reported, e.g. objects 21 to 23 of an uncounted run.
					if(!flag)
					{
						if(this.receivedObjects > 0)
							t.ShowProgress("\nSynchronizing " + (firstLimit + 1).ToString() + "-" + counter.ToString() + " of " + receivedObjects.ToString() + " " + currentObject.ToLower() + "s ...");
						else
							t.ShowProgress("\nSynchronizing " + currentObject.ToLower() + "s " + (firstLimit + 1).ToString() + " to " + counter.ToString() + " ...");
						ProcessAndClear();
					}

					// Keeps the worse of the process's code and the reader's code.
					if(this.errCode < this.reader.ErrCode)
						this.errCode = reader.ErrCode;

					if(this.useErrorReporting == true)
					{
						// Codes outside 0-3 print nothing.
						switch(this.errCode)
						{
							case 0:
								t.ShowProgress("\n\nImport finished successfully.\n", Color.Green);
								break;

							case 1:
								t.ShowProgress("\n\nImport finished with warnings.\n", Color.RoyalBlue);
								break;

							case 2:
								t.ShowProgress("\n\nImport finished with errors.\n", Color.Red);
								break;

							case 3:
								t.ShowProgress("\n\nImport aborted.\n", Color.Red);
								break;
						}
					}
					this.CloseSession();
			}
		}

		/// <summary>
		/// Any action other than Update or Delete, including Insert, builds an add request.
		/// </summary>
		protected virtual void AddRequest(IBaseObject obj)
		{
			switch(obj.Action)
			{
				case ActionType.Insert:
					this.GenerateAddRequest(obj);
					break;

				case ActionType.Update:
					this.GenerateModRequest(obj);
					break;

				case ActionType.Delete:
					this.GenerateDelRequest(obj);
					break;

				default:
					this.GenerateAddRequest(obj);
					break;
			}
		}

		/// <summary>
		/// A request batch that throws aborts the run; ClearMemory runs all the same, and its
		/// errors are swallowed.
		/// </summary>
		private void ProcessAndClear()
		{
			// Setting 3 also ends the read loop, because the loop requires errCode below 2.
			try{ProcessRequests();}catch(Exception){this.errCode = 3;}
			try{ClearMemory();}catch(Exception){}
		}

		public int ErrorCode
		{
			get
			{
				return this.errCode;
			}
		}

		protected abstract void ClearMemory();
		protected abstract void ProcessRequests();
		protected abstract void GenerateAddRequest(IBaseObject obj);
		protected abstract void GenerateModRequest(IBaseObject obj);
		protected abstract void GenerateDelRequest(IBaseObject obj);
		protected abstract void OpenSession();
		protected abstract void CloseSession();
		protected abstract void RetreiveNeededObjects();


		/// <summary>
		/// Only null and the zero-length string count as empty; whitespace does not.
		/// </summary>
		public bool IsStringEmpty(string s)
		{
			if(s == null || s == "")
			{
				return true;
			}
			return false;
		}
	}
}
