// Stands in for the GlacialComponents GlacialListView library (GlacialList.dll), which no registry serves:
// the enums, columns, items, sub items, collections and event arguments WebM uses (the control is in
// GlacialListView.cs). Written from WebM's calls only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using GlacialComponents.Controls.GLVCommon;

namespace GlacialComponents.Controls.GLVCommon
{
    public enum ItemComparerTypes { String, Number, DateTime, _Double, _Bool }
    public enum GEmbeddedControlTypes { None, CheckBox }
    public enum GEmbeddedDisplayConditions { Always }
    public enum GSortDirectionTypes { NONE, ASCENDING, DESCENDING }
}

namespace GlacialComponents.Controls.GlacialListView
{
    public enum GLVControlStyles { Normal, XP, FullRow, DisabledUnfocusSelect }
    public enum GLVChangedTypes { SubItemChecked }
    public delegate void GLVBeforeEditEventHandlerDelegate(object source, GLVBeforeEditEventArgs args);
    public delegate void GLVClickedEventHandler(object source, GLVClickedEventArgs args);
    public delegate void GLVChangedEventHandler(object source, GLVChangedEventArgs args);

    public class GLVColumn
    {
        internal GlacialListView list;
        string text = "";
        int width = 100;
        bool visible = true, checkBoxes;
        Color foreColor, backColor;
        HorizontalAlignment checkBoxAlign;

        public string Name { get; set; }
        public int ImageIndex { get; set; }
        public ItemComparerTypes ItemComparerType { get; set; }
        public GEmbeddedControlTypes EmbeddedControlType { get; set; }
        public GEmbeddedDisplayConditions EmbeddedDisplayConditions { get; set; }
        /// <summary>Type of the control hosted in every cell of this column; wins over EmbeddedControlType.</summary>
        public Type EmbeddedControlTemplateType { get; set; }
        /// <summary>Compares two cells of this column: it is given the two GLVSubItem objects.</summary>
        public IComparer ComparerHelper { get; set; }
        public GSortDirectionTypes CurrentSortDirection { get; set; }
        public string Text { get { return text; } set { text = value ?? ""; Changed(false); } }
        public int Width { get { return width; } set { width = Math.Max(0, value); Changed(true); } }
        public bool Visible { get { return visible; } set { visible = value; Changed(true); } }
        public bool CheckBoxes { get { return checkBoxes; } set { checkBoxes = value; Changed(false); } }
        public HorizontalAlignment CheckBoxAlign { get { return checkBoxAlign; } set { checkBoxAlign = value; Changed(false); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; Changed(false); } }
        public Color BackColor { get { return backColor; } set { backColor = value; Changed(false); } }

        internal Type EmbeddedType
        {
            get { return EmbeddedControlTemplateType ?? (EmbeddedControlType == GEmbeddedControlTypes.CheckBox ? typeof(CheckBox) : null); }
        }

        void Changed(bool layout) { if (list != null) list.Changed(layout); }

        /// <summary>Reorders the list's items by this column (stable), in CurrentSortDirection.</summary>
        public void Sort(GlacialListView listView)
        {
            int col = listView.Columns.list.IndexOf(this);
            if (col < 0) return;
            IComparer cells = ComparerHelper ?? new CellComparer(ItemComparerType);
            IComparer<GLVItem> rows = Comparer<GLVItem>.Create((a, b) =>
            {
                GLVSubItem x = a.SubItems.Count > col ? a.SubItems[col] : null, y = b.SubItems.Count > col ? b.SubItems[col] : null;
                return x == null || y == null ? (x == null ? 0 : 1) - (y == null ? 0 : 1) : cells.Compare(x, y);
            });
            List<GLVItem> items = listView.Items.list;
            GLVItem[] sorted = (CurrentSortDirection == GSortDirectionTypes.DESCENDING ? items.OrderByDescending(i => i, rows) : items.OrderBy(i => i, rows)).ToArray();
            items.Clear();
            items.AddRange(sorted);
            listView.sortedColumn = this;
            listView.Changed(true);
        }

        sealed class CellComparer : IComparer
        {
            readonly ItemComparerTypes type;
            public CellComparer(ItemComparerTypes type) { this.type = type; }

            public int Compare(object a, object b)
            {
                GLVSubItem x = (GLVSubItem)a, y = (GLVSubItem)b;
                switch (type)
                {
                    case ItemComparerTypes.Number:
                    case ItemComparerTypes._Double: return Number(x.Text).CompareTo(Number(y.Text));
                    case ItemComparerTypes.DateTime: return Date(x.Text).CompareTo(Date(y.Text));
                    case ItemComparerTypes._Bool: return x.Checked.CompareTo(y.Checked);
                    default: return string.Compare(x.Text, y.Text, StringComparison.CurrentCultureIgnoreCase);
                }
            }

            static double Number(string s)
            {
                double d;
                return double.TryParse(s, NumberStyles.Any, CultureInfo.CurrentCulture, out d)
                    || double.TryParse(s, NumberStyles.Any, CultureInfo.InvariantCulture, out d) ? d : double.MinValue;
            }

            static DateTime Date(string s)
            {
                DateTime d;
                return DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)
                    || DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : DateTime.MinValue;
            }
        }
    }

    public class GLVColumnCollection
    {
        readonly GlacialListView owner;
        internal readonly List<GLVColumn> list = new List<GLVColumn>();
        internal GLVColumnCollection(GlacialListView owner) { this.owner = owner; }

        public void AddRange(GLVColumn[] columns)
        {
            foreach (GLVColumn c in columns) c.list = owner;
            list.AddRange(columns);
            owner.Changed(true);
        }

        public GLVColumn this[string name] { get { return list.FirstOrDefault(c => c.Name == name); } }
        public GLVColumn this[int index] { get { return list[index]; } }
        /// <summary>Position of the column whose Name is <paramref name="name"/>, -1 if none.</summary>
        public int GetColumnIndex(string name) { return list.FindIndex(c => c.Name == name); }
    }

    public class GLVSubItem
    {
        internal GLVItem item;
        string text = "";
        Image image;
        Color foreColor, backColor;
        bool isChecked;

        public object Tag { get; set; }
        /// <summary>The control hosted in this cell when its column embeds one, else null.</summary>
        public Control Control { get; internal set; }
        /// <summary>Raised when the user toggles this cell's check box; setting e.Cancel undoes the toggle.</summary>
        public event GLVChangedEventHandler ChangedEvent;
        public string Text { get { return text; } set { text = value ?? ""; Changed(); } }
        public Image Image { get { return image; } set { image = value; Changed(); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; Changed(); } }
        public Color BackColor { get { return backColor; } set { backColor = value; Changed(); } }
        /// <summary>Setting it from code raises no event.</summary>
        public bool Checked { get { return isChecked; } set { isChecked = value; Changed(); } }

        void Changed() { if (item != null) item.Changed(false); }

        internal void UserToggle()
        {
            Checked = !Checked;
            GLVChangedEventHandler handler = ChangedEvent;
            if (handler == null) return;
            GLVChangedEventArgs e = new GLVChangedEventArgs(GLVChangedTypes.SubItemChecked, Checked ? CheckState.Checked : CheckState.Unchecked, item);
            handler(this, e);
            if (e.Cancel) Checked = !Checked;
        }
    }

    public class GLVSubItemCollection
    {
        readonly GLVItem owner;
        internal readonly List<GLVSubItem> list = new List<GLVSubItem>();
        internal GLVSubItemCollection(GLVItem owner) { this.owner = owner; }

        public void Add(GLVSubItem item) { item.item = owner; list.Add(item); owner.Changed(true); }
        public void Add(string text) { Add(new GLVSubItem { Text = text }); }
        public void AddRange(GLVSubItem[] items) { foreach (GLVSubItem s in items) Add(s); }
        public GLVSubItem this[int index] { get { return list[index]; } }
        public int Count { get { return list.Count; } }
    }

    public class GLVItem
    {
        internal GlacialListView list;
        internal bool selected;
        readonly GLVSubItemCollection subItems;
        int height = -1;
        Color foreColor, backColor;
        CheckState checkState;

        public GLVItem() { subItems = new GLVSubItemCollection(this); }
        public GLVItem(string[] texts) : this() { foreach (string t in texts) subItems.Add(t); }
        public GLVItem(string text) : this() { subItems.Add(text); }

        public GLVSubItemCollection SubItems { get { return subItems; } }
        public object Tag { get; set; }
        /// <summary>The text of the first sub item.</summary>
        public string Text { get { return subItems.Count > 0 ? subItems[0].Text : ""; } }
        public Color BackColor { get { return backColor; } set { backColor = value; Changed(false); } }
        public Color ForeColor { get { return foreColor; } set { foreColor = value; Changed(false); } }
        /// <summary>Row height; 0 hides the row. Until set it is the list's ItemHeight.</summary>
        public int ItemHeight
        {
            get { return height >= 0 ? height : list != null ? list.ItemHeight : 0; }
            set { height = Math.Max(0, value); Changed(true); }
        }
        public bool Selected
        {
            get { return selected; }
            set { if (selected == value) return; selected = value; if (list != null) list.SelectionChanged(); }
        }
        public bool Checked
        {
            get { return checkState == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }
        /// <summary>Every change, from code or user, raises the list's ItemCheck.</summary>
        public CheckState CheckState
        {
            get { return checkState; }
            set
            {
                if (checkState == value) return;
                checkState = value;
                Changed(false);
                if (list != null) list.RaiseItemCheck(this, value);
            }
        }

        internal void Changed(bool layout) { if (list != null) list.Changed(layout); }
    }

    /// <summary>Plain data: enumeration and Find work on a copy, so they may run off the UI thread.</summary>
    public class GLVItemCollection : ICollection
    {
        readonly GlacialListView owner;
        internal readonly List<GLVItem> list = new List<GLVItem>();
        internal GLVItemCollection(GlacialListView owner) { this.owner = owner; }

        public int Count { get { return list.Count; } }
        public GLVItem this[int index] { get { return list[index]; } }
        public void Add(GLVItem item) { Insert(list.Count, item); }
        public void AddRange(GLVItem[] items) { foreach (GLVItem i in items) Add(i); }

        /// <summary>The item may already be in the list (it then appears twice until one is removed).</summary>
        public void Insert(int index, GLVItem item)
        {
            item.list = owner;
            list.Insert(index, item);
            owner.Changed(true);
        }

        public void Clear()
        {
            GLVItem[] old = list.ToArray();
            list.Clear();
            foreach (GLVItem i in old) Detach(i);
            owner.Changed(true);
        }

        /// <summary>Does nothing for null or an item not in this list.</summary>
        public void Remove(GLVItem item)
        {
            int i = list.IndexOf(item);
            if (i >= 0) RemoveAt(i);
        }

        public void RemoveAt(int index)
        {
            GLVItem item = list[index];
            list.RemoveAt(index);
            if (!list.Contains(item)) Detach(item);
            owner.Changed(true);
        }

        /// <summary>First item whose Text is <paramref name="text"/>, else null.</summary>
        public GLVItem Find(string text) { return list.ToArray().FirstOrDefault(i => i.Text == text); }

        void Detach(GLVItem item)
        {
            if (item.list != owner) return;
            item.list = null;
            foreach (GLVSubItem s in item.SubItems.list)
                if (s.Control != null) { s.Control.Dispose(); s.Control = null; }
        }

        public IEnumerator GetEnumerator() { return list.ToArray().GetEnumerator(); }
        public void CopyTo(Array array, int index) { ((ICollection)list).CopyTo(array, index); }
        public bool IsSynchronized { get { return false; } }
        public object SyncRoot { get { return this; } }
    }

    /// <summary>A snapshot of the selected items, in list order, taken when SelectedItems is read.</summary>
    public class SelectedGLVItemCollection : IEnumerable
    {
        readonly GLVItem[] items;
        internal SelectedGLVItemCollection(GLVItem[] items) { this.items = items; }
        public int Count { get { return items.Length; } }
        public GLVItem this[int index] { get { return items[index]; } }
        public IEnumerator GetEnumerator() { return items.GetEnumerator(); }
    }

    public class GLVBeforeEditEventArgs : EventArgs
    {
        internal GLVBeforeEditEventArgs(Control control, GLVItem item, int column, string text) { Control = control; Item = item; Column = column; Text = text; }
        public Control Control { get; private set; }
        public GLVItem Item { get; private set; }
        public int Column { get; private set; }
        public string Text { get; private set; }
    }

    public class GLVChangedEventArgs : EventArgs
    {
        internal GLVChangedEventArgs(GLVChangedTypes type, CheckState state, GLVItem item) { ChangedType = type; CheckState = state; Item = item; }
        public GLVChangedTypes ChangedType { get; private set; }
        public CheckState CheckState { get; private set; }
        public GLVItem Item { get; private set; }
        public bool Cancel { get; set; }
    }

    public class GLVItemSelectionEventArgs : EventArgs
    {
    }

    public class GLVClickedEventArgs : EventArgs
    {
        internal GLVClickedEventArgs(GLVItem item) { Item = item; }
        public GLVItem Item { get; private set; }
    }

    public class GLVItemCheckEventArgs : EventArgs
    {
        internal GLVItemCheckEventArgs(GLVItem item, CheckState state) { Item = item; NewCheckValue = state; }
        public GLVItem Item { get; private set; }
        public CheckState NewCheckValue { get; private set; }
    }
}
