/*
 * Holds one logged call (its time, caller name, number and a status text) as XML elements. The
 * time defaults to when the entry was created.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace CallZap
{
	[Serializable]
	public class LogEntry
	{
		#region Properties
		[XmlElement()]
		public DateTime DateTime
		{
			get{ 	return _DateTime; }
			set{	_DateTime = value; }
		}
		private DateTime _DateTime = DateTime.Now;

		[XmlElement()]
		public string Name
		{
			get{ 	return _Name; }
			set{	_Name = value; }
		}
		private string	_Name = "";

		[XmlElement()]
		public string Number
		{
			get{	return _Number; }
			set{	_Number = value; }
		}
		private string _Number = "";

		[XmlElement()]
		public string Status
		{
			get{	return _Status; }
			set{	_Status = value; }
		}
		private string _Status = "";

		/// <summary>
		/// Flattens an entry into five display columns, in this order: short date, short time,
		/// name, number, status.
		/// </summary>
		public static explicit operator string[](LogEntry le)
		{
			return new string[5] {	le.DateTime.ToShortDateString(), le.DateTime.ToShortTimeString(),
									le.Name, le.Number, le.Status };
		}
		#endregion Properties
	}
}
