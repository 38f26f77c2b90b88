using System.Collections;

using GlacialComponents.Controls.GlacialListView;

namespace WebM
{
    /// <summary>
    /// GLVColumn.ComparerHelper for a check-box column: orders the rows by the Checked state of
    /// the two compared sub-items, unchecked before checked.
    /// </summary>
    public class CheckboxComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            return ((GLVSubItem)x).Checked.CompareTo(((GLVSubItem)y).Checked);
        }
    }
}
