// Stand-in for Selralix.Utils.StringList and CollectionChangedDelegate from the maker's
// utility library, which is not available: a list of strings that reports each change.
using System;
using System.Collections;
using System.Text.RegularExpressions;

namespace Selralix.Utils
{
	public delegate void CollectionChangedDelegate();

	public class StringList : ArrayList
	{
		public event CollectionChangedDelegate Change;

		public new string this[int index]
		{
			get { return (string)base[index]; }
			set { base[index] = value; }
		}

		public override int Add(object value)
		{
			int index = base.Add(value);
			this.OnChange();
			return index;
		}

		public override void AddRange(ICollection c)
		{
			base.AddRange(c);
			this.OnChange();
		}

		public override void Clear()
		{
			base.Clear();
			this.OnChange();
		}

		public new string[] ToArray()
		{
			return (string[])base.ToArray(typeof(string));
		}

		/// <summary>
		/// Index of the first line that contains the pattern, where '*' matches any run of
		/// characters; -1 when no line does.
		/// </summary>
		public int ContainsSubstr(string pattern)
		{
			Regex regex = new Regex(Regex.Escape(pattern).Replace(@"\*", ".*"));
			for (int i = 0; i < this.Count; i++)
			{
				if (regex.IsMatch(this[i]))
					return i;
			}
			return -1;
		}

		private void OnChange()
		{
			if (this.Change != null)
				this.Change();
		}
	}
}
