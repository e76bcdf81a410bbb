/*
 * Sorts DataGridView rows by the text of one cell, comparing the two strings with
 * StringLogicalComparer and flipping the sign for descending order. column and sortOrderModifier
 * are static, so every instance uses the settings of the most recently constructed comparer.
 */
using System.Windows.Forms;
using System.Collections;

namespace ns
{
    public class NumericComparer : IComparer  
    {
        private static int column;
        private static int sortOrderModifier = 1;
        public NumericComparer(SortOrder sortOrder, int col)  
        {  
            // A sortOrder of None matches neither branch and keeps the direction already stored.
            if (sortOrder == SortOrder.Descending)
            {
                sortOrderModifier = -1;
            }
            else if (sortOrder == SortOrder.Ascending)
            {
                sortOrderModifier = 1;
            }
            
            NumericComparer.column = col;
        }

        public int Compare(object x, object y)  
        {
            DataGridViewRow DataGridViewRow1 =(DataGridViewRow)x;
            DataGridViewRow DataGridViewRow2 =(DataGridViewRow)y;

            // A cell whose Value is null makes ToString throw a NullReferenceException.
            int CompareResult = StringLogicalComparer.Compare(
                               DataGridViewRow1.Cells[NumericComparer.column].Value.ToString(),
                               DataGridViewRow2.Cells[NumericComparer.column].Value.ToString());
            return CompareResult * sortOrderModifier;
        }

    }
}
