// Stand-in for Selralix.Controls.StringGrid and Row from the maker's controls library, which is
// not available: a grid of text rows, one column a field, with a selected row.
using System;
using System.Windows.Forms;

namespace Selralix.Controls
{
	public class Row : ListViewItem
	{
		public Row(string[] texts) : base(texts)
		{
		}

		public string GetText(int column)
		{
			return this.SubItems[column].Text;
		}
	}

	public class StringGrid : ListView
	{
		public StringGrid()
		{
			this.View = View.Details;
			this.FullRowSelect = true;
			this.MultiSelect = false;
			this.HideSelection = false;
		}

		public int Count
		{
			get { return this.Items.Count; }
		}

		/// <summary>
		/// The selected row, or null; setting null clears the selection.
		/// </summary>
		public Row SelectedRow
		{
			get { return this.SelectedItems.Count > 0 ? (Row)this.SelectedItems[0] : null; }
			set
			{
				this.SelectedItems.Clear();
				if (value != null)
					value.Selected = true;
			}
		}

		public void SetRow(int index, string[] texts)
		{
			Row row = (Row)this.Items[index];
			for (int i = 0; i < texts.Length; i++)
				row.SubItems[i].Text = texts[i];
		}

		public void AddRow(string[] texts, object tag)
		{
			Row row = new Row(texts);
			row.Tag = tag;
			this.Items.Add(row);
		}

		public void RemoveRow(int index)
		{
			this.Items.RemoveAt(index);
		}
	}
}
