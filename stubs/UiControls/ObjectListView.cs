// Stand-in for the ObjectListView control (BrightIdeasSoftware.ObjectListView / FastObjectListView / OLVColumn),
// written for this project from its callers; not the vendor's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    public class OLVColumn : ColumnHeader
    {
        public string AspectName { get; set; }
        public bool FillsFreeSpace { get; set; }
    }

    public class ObjectListView : ListView, ISupportInitialize
    {
        public enum ColumnSelectBehaviour { Submenu }

        private List<OLVColumn> allColumns = new List<OLVColumn>();

        public List<OLVColumn> AllColumns { get { return allColumns; } }
        public bool CellEditUseWholeCell { get; set; }
        public bool HeaderUsesThemes { get; set; }
        public bool HeaderWordWrap { get; set; }
        public Color HighlightBackgroundColor { get; set; }
        public Color HighlightForegroundColor { get; set; }
        public bool IncludeColumnHeadersInCopy { get; set; }
        public ColumnSelectBehaviour SelectColumnsOnRightClickBehaviour { get; set; }
        public bool ShowImagesOnSubItems { get; set; }
        public bool UseExplorerTheme { get; set; }
        public bool UseFiltering { get; set; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { FillFreeSpace(); }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            FillFreeSpace();
        }

        // The column marked FillsFreeSpace takes the width the other columns leave.
        private void FillFreeSpace()
        {
            OLVColumn filler = null;
            int used = 0;
            foreach (ColumnHeader c in Columns)
            {
                OLVColumn oc = c as OLVColumn;
                // Only the first column marked FillsFreeSpace gets the leftover width in this
                // stub; the real ObjectListView shares it among all such columns by their
                // FreeSpaceProportion.
                if (oc != null && oc.FillsFreeSpace && filler == null) filler = oc;
                else used += c.Width;
            }
            if (filler != null) filler.Width = Math.Max(30, ClientSize.Width - used - SystemInformation.VerticalScrollBarWidth);
        }
    }

    public class FastObjectListView : ObjectListView
    {
        private ArrayList objects = new ArrayList();

        public FastObjectListView()
        {
            VirtualMode = true;
        }

        public void AddObject(object modelObject)
        {
            objects.Add(modelObject);
            VirtualListSize = objects.Count;
        }

        public void RefreshObject(object modelObject)
        {
            int i = objects.IndexOf(modelObject);
            if (i >= 0) RedrawItems(i, i, false);
        }

        public int GetItemCount()
        {
            return objects.Count;
        }

        protected override void OnRetrieveVirtualItem(RetrieveVirtualItemEventArgs e)
        {
            object row = objects[e.ItemIndex];
            ListViewItem item = new ListViewItem();
            for (int c = 0; c < Columns.Count; c++)
            {
                string text = Aspect(row, Columns[c] as OLVColumn);
                if (c == 0) item.Text = text;
                else item.SubItems.Add(text);
            }
            e.Item = item;
        }

        private static string Aspect(object row, OLVColumn column)
        {
            if (row == null || column == null || string.IsNullOrEmpty(column.AspectName)) return "";
            // This stub reads only a property named exactly AspectName; the real control also
            // resolves fields, methods and dotted paths.
            var prop = row.GetType().GetProperty(column.AspectName);
            object value = prop == null ? null : prop.GetValue(row, null);
            return value == null ? "" : value.ToString();
        }
    }
}
