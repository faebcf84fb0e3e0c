/*
 * A single shared instance keeps the most recent message text. SendMessage stores the text before
 * it raises HandleMessage, so a handler that reads GetMessage already sees the new text, which is
 * also carried in the event arguments.
 */
using System;

namespace OPCSM_Main
{
	public class cMessages
	{
		// Singleton
	    private static readonly cMessages instance = new cMessages();
	    public static cMessages Instance {get {return instance;}}

		// Message string
		private string messageText = String.Empty;
		public string GetMessage {get {return messageText;}}
		
		// Events & Delegates
		public event EventHandler HandleMessage;
		public void NotifyNewMessage(string text)
		{			
			// The delegate is copied first so that the null check and the call use the same
			// handler list.
			EventHandler handleMessage = HandleMessage;
			
			if (handleMessage != null)
				handleMessage(this, new cMessagesEventsArgs(text));
		}
		
		public void SendMessage(string text)
		{
			messageText = text;			
			NotifyNewMessage(text);
		}
	}
	
	class cMessagesEventsArgs : EventArgs
	{
		private string stringdata = String.Empty;

		public cMessagesEventsArgs(string text)
		{
			stringdata = text;
		}

		public string Message
		{
			get
			{ return stringdata; }
			set
			{ stringdata = value; }
		}
	}
}
