using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace Obsalin
{
    /// <summary>A grid that shows a list in place: what it adds goes into that same list.</summary>
    public class GridView<T> : UserControl
    {
        public readonly DataGridView DgvSource = new DataGridView
        {
            Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, RowHeadersVisible = false,
            SelectionMode = DataGridViewSelectionMode.FullRowSelect, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
        };

        readonly Label LblCount = new Label { Dock = DockStyle.Bottom, Height = 20 };
        List<T> datas;
        BindingList<T> rows;

        /// <summary>Set when the rows changed since the session was last saved.</summary>
        public bool AdaPerubahan { get; set; }

        public GridView()
        {
            Controls.Add(DgvSource);
            Controls.Add(LblCount);
            DgvSource.DataBindingComplete += (s, e) => Translate();
            Datas = new List<T>();
        }

        public List<T> Datas
        {
            get => datas;
            set
            {
                datas = value;
                rows = new BindingList<T>(value);
                DgvSource.DataSource = rows;
                CountState();
            }
        }

        protected void Insert(int at, T item)
        {
            rows.Insert(at, item);
            AdaPerubahan = true;
            CountState();
        }

        public void CountState()
        {
            LblCount.Text = string.Format(ConfigTexts.Current.RowCount, datas.Count);
        }

        /// <summary>Column headers from the ConfigTexts of the same name.</summary>
        public void Translate()
        {
            foreach (DataGridViewColumn column in DgvSource.Columns)
                column.HeaderText = typeof(ConfigTexts).GetProperty(column.DataPropertyName)?.GetValue(ConfigTexts.Current) as string ?? column.HeaderText;
        }
    }

    /// <summary>The Results grid: one Lead a row.</summary>
    public class myDataGridView : GridView<Lead>
    {
        public const int fLongUrl = 3;
        public const int fDetail = 4;

        /// <summary>The first row from startRow on whose column holds the value, or -1.</summary>
        public int CariAt(int startRow, int column, string value)
        {
            for (var i = startRow; i < DgvSource.Rows.Count; i++)
                if (Convert.ToString(DgvSource.Rows[i].Cells[column].Value) == value) return i;
            return -1;
        }

        public void AddAt(int at, string name, string phone, string email, string url)
        {
            Insert(at, new Lead { Name = name, Phone = phone, Email = email, Url = url, Detail = "" });
        }

        /// <summary>The selected rows; all rows when none is selected and allWhenNone is set.</summary>
        public List<DataGridViewRow> SelectedRows(bool allWhenNone)
        {
            var selected = DgvSource.SelectedRows.Cast<DataGridViewRow>().ToList();
            return selected.Count == 0 && allWhenNone ? DgvSource.Rows.Cast<DataGridViewRow>().ToList() : selected;
        }
    }

    /// <summary>The Logs grid, newest line first.</summary>
    public class LogDataGridView : GridView<Log>
    {
        public void AddData(string tool, string message, string category, bool addToDebug)
        {
            Insert(0, new Log { Time = DateTime.Now, Tool = tool, Message = message, Category = category });
            if (addToDebug) App.Debug(message, category);
        }
    }
}
