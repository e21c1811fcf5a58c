/*
 * Pairs a message with a StatusType, and the one-argument constructor defaults to INFO. Type only
 * reads CurrentType, a public field that can still be changed after construction.
 */
using System;

namespace CallZap
{
	/// <summary>
	/// Summary description for Status.
	/// </summary>
	public class Status
	{
		private string _message;
		public string Message
		{
            get { return _message; }
		}

		public StatusType CurrentType = StatusType.INFO;
		public StatusType Type
		{
            get { return CurrentType; }
		}

		public Status(string message, StatusType type)
		{
			_message = message;
			CurrentType = type;
		}

		public Status(string message)
		{
			_message = message;
			CurrentType = StatusType.INFO;
		}
	}

	public enum StatusType
	{
		INFO,
		Normal,
		Error
	}

	public delegate void StatusChangeDelegate(Status status);
}
