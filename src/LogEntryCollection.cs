using System;
using System.Collections;
using Selralix.Utils;

namespace CallZap
{
	/// <summary>
	/// Summary description for LogEntryCollection.
	/// </summary>
	public class LogEntryCollection : CollectionBase
	{

         public event CollectionChangedDelegate Change;
		
		/// <summary>
		/// Add member (object) to end of the list.
		/// </summary>
		/// <param name="value"></param>
		public void Add( LogEntry value )
		{
			this.List.Add( value );
            if (Change != null) Change();
		}

		public void AddRange( LogEntryCollection c)
		{
			foreach(LogEntry e in c)
			{
				this.List.Add( e );
			}
            if (Change != null) Change();
		}

		/// <summary>
		/// Insert member at specified index.
		/// </summary>
		/// <param name="index"></param>
		/// <param name="value"></param>
		public void Insert(int index, LogEntry value)
		{
			this.List.Insert( index, value );
            if (Change != null) Change();
		}

		public void Swap(int index1, int index2)
		{
			object temp = this.List[index2];
			this.List[index2] = this.List[index1];
			this.List[index1] = temp;
            if (Change != null) Change();
		}

		/// <summary>
		/// Removes member from collection
		/// </summary>
		/// <param name="value"></param>
		public void Remove(LogEntry value)
		{
			this.List.Remove( value );
            if (Change != null) Change();
		}

		/// <summary>
		/// Sorts the collection using the default IComparer.
		/// </summary>
		public new void Sort()
		{
			this.InnerList.Sort();
            if (Change != null) Change();
		}

		/// <summary>
		/// Will locate the value specified and return true if value is in collection.  
		/// False otherwise
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public bool Contains(LogEntry value)
		{
			return this.List.Contains( value );
		}

		public string ToString(int index)
		{
			return this[index].ToString();
		}

		/// <summary>
		/// Type-specific indexer.  Overrides base.  Returns/sets
		/// specified indexed member.
		/// </summary>
		public new LogEntry this[int index]
		{
			get
			{
				return this.List[index] as LogEntry;
			}
			set
			{
				this.List[index] = value;
                if (Change != null) Change();
			}

		}

		public LogEntry[] ToArray()
		{
			LogEntry[] c = new LogEntry[Count];
			for(int i = 0; i < Count; i ++)
			{
				c[i] = this[i];
			}
			return c;
		}

	}
}
