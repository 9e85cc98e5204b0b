/*
 * A ListView that sorts its rows by the clicked column, toggling between ascending and descending
 * on repeated clicks of the same header. The current direction is kept in the header text itself
 * as a "»" or "«" prefix plus a space, and my_SortingColumn remembers which header carries it.
 * Each click installs a new LISTVIEW_THINGS comparer for that column and calls Sort.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Live_MUF
{
    public class ListView_Sort : ListView
    {

        /// <summary>
        /// Null until the first click; afterwards the header that carries a sort mark.
        /// </summary>
        private ColumnHeader my_SortingColumn;

        private string my_SortIndicatorAsc = "»";
        private string my_SortIndicatorDesc = "«";

        /// <summary>
        /// Compares rows by the text of one sub-item with string.Compare, so values sort as text
        /// and "10" comes before "9". Rows lacking that column compare as empty strings, which sort
        /// first when ascending.
        /// </summary>
        private class LISTVIEW_THINGS : IComparer
        {
            int m_ColumnNumber;
            SortOrder m_SortOrder;
            public LISTVIEW_THINGS(int column_number, SortOrder sort_order)
            {
                m_ColumnNumber = column_number;
                m_SortOrder = sort_order;
            }

            // Compare the items in the appropriate column
            // for objects x and y.
            public int Compare(object x, object y)
            {
                ListViewItem item_x = (ListViewItem)x;
                ListViewItem item_y = (ListViewItem)y;

                // Get the sub-item values.
                string string_x = null;
                if (item_x.SubItems.Count <= m_ColumnNumber)
                {
                    string_x = "";
                }
                else
                {
                    string_x = item_x.SubItems[m_ColumnNumber].Text;
                }

                string string_y = null;
                if (item_y.SubItems.Count <= m_ColumnNumber)
                {
                    string_y = "";
                }
                else
                {
                    string_y = item_y.SubItems[m_ColumnNumber].Text;
                }

                // Compare them.
                if (m_SortOrder == SortOrder.Ascending)
                {
                    return string.Compare(string_x, string_y);
                }
                else
                {
                    // Swapping the arguments reverses the order for Descending.
                    return string.Compare(string_y, string_x);
                }
            }

        }


        protected override void OnColumnClick(ColumnClickEventArgs e)
        {
            try
            {
                ColumnHeader new_sorting_column = Columns[e.Column];
                SortOrder sort_order = default(SortOrder);
                if (my_SortingColumn == null)
                {
                    sort_order = SortOrder.Ascending;
                }
                else
                {
                    if (new_sorting_column.Equals(my_SortingColumn))
                    {
                        // The header text decides the direction: a header already showing the
                        // ascending mark flips to Descending, anything else goes to Ascending.
                        if (my_SortingColumn.Text.StartsWith(my_SortIndicatorAsc))
                        {
                            sort_order = SortOrder.Descending;
                        }
                        else
                        {
                            sort_order = SortOrder.Ascending;
                        }
                    }
                    else
                    {
                        sort_order = SortOrder.Ascending;
                    }
                    // Strips the two characters added below, the mark and its space, from the old
                    // header; this relies on that header's text not having been changed since.
                    my_SortingColumn.Text = my_SortingColumn.Text.Substring(2);
                }
                my_SortingColumn = new_sorting_column;
                if (sort_order == SortOrder.Ascending)
                {
                    my_SortingColumn.Text = my_SortIndicatorAsc + " " + my_SortingColumn.Text;
                }
                else
                {
                    my_SortingColumn.Text = my_SortIndicatorDesc + " " + my_SortingColumn.Text;
                }
                this.ListViewItemSorter = new LISTVIEW_THINGS(e.Column, sort_order);
                Sort();
            }
            catch (Exception ex)
            {
                ERROR_THINGS eRR_THINGS = new ERROR_THINGS();
                eRR_THINGS.ERR_HND("lvs.lstMemories_ColumnClick(" + ex.ToString() + ")");
            }
        }
    }
}
