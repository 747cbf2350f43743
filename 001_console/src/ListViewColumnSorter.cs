using System;
using System.Collections;
using System.Windows.Forms;

namespace console
{
    /// <summary>
    /// Sorts the task list by the clicked column: texts that both read as dates compare as dates,
    /// others as text, ignoring case. An empty text sorts first.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        private int sortColumn = 0;
        private SortOrder order = SortOrder.None;

        public int SortColumn
        {
            get { return sortColumn; }
            set { sortColumn = value; }
        }

        public SortOrder Order
        {
            get { return order; }
            set { order = value; }
        }

        public int Compare(object x, object y)
        {
            if (order == SortOrder.None)
                return 0;

            string textX = ColumnText((ListViewItem)x);
            string textY = ColumnText((ListViewItem)y);

            int result;
            DateTime dateX, dateY;
            bool isDateX = DateTime.TryParse(textX, out dateX);
            bool isDateY = DateTime.TryParse(textY, out dateY);
            if (isDateX && isDateY)
                result = DateTime.Compare(dateX, dateY);
            else
                result = string.Compare(textX, textY, StringComparison.CurrentCultureIgnoreCase);

            return order == SortOrder.Ascending ? result : -result;
        }

        private string ColumnText(ListViewItem item)
        {
            if (sortColumn < item.SubItems.Count)
                return item.SubItems[sortColumn].Text;
            return "";
        }
    }
}
