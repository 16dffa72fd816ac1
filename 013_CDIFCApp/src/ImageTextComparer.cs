/*
 * Sorts ListView rows and compares strings so that number-like text orders by value.
 * ImageTextComparer orders items by ImageIndex and then by trimmed text. CheckboxTextComparer puts
 * checked items first and then applies the same image-then-text order. Both comparers pass the
 * text tie-break to NumberCaseInsensitiveComparer. That comparer compares two number-like strings
 * as decimals and compares anything else case-insensitively through its base class.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Globalization;

namespace CDIFCApp
{
    public class ImageTextComparer : IComparer
    {
        /// <summary>
        /// The field keeps its own static type so that calls bind to
        /// NumberCaseInsensitiveComparer.Compare, which hides the base method rather than
        /// overriding it; through an IComparer or CaseInsensitiveComparer reference, the numeric
        /// ordering would not apply.
        /// </summary>
        NumberCaseInsensitiveComparer ObjectCompare;

        public ImageTextComparer()
        {
            ObjectCompare = new NumberCaseInsensitiveComparer();
        }

        /// <summary>
        /// Both arguments must be ListViewItem, or the cast throws. A lower ImageIndex sorts first,
        /// so an item without an image (ImageIndex -1) comes before items with one; for example,
        /// index 0 "b" comes before index 1 "a".
        /// </summary>
        public int Compare(object x, object y)
        {
            int imageX;
            int imageY;

            ListViewItem o1 = (ListViewItem)x;
            imageX = o1.ImageIndex;

            ListViewItem o2 = (ListViewItem)y;
            imageY = o2.ImageIndex;


            if (imageX < imageY)
            {
                return -1;
            }
            else if (imageX == imageY)
            {
                return ObjectCompare.Compare(o1.Text.Trim(), o2.Text.Trim());
            }
            else
            {
                return 1;
            }
        }
    }

    public class CheckboxTextComparer : IComparer
    {
        NumberCaseInsensitiveComparer ObjectCompare;

        public CheckboxTextComparer()
        {
            ObjectCompare = new NumberCaseInsensitiveComparer();
        }

        public int Compare(object x, object y)
        {
            ListViewItem o1 = (ListViewItem)x;
            ListViewItem o2 = (ListViewItem)y;

            // Checked items sort first; the final else covers only the case where x is unchecked
            // and y is checked.
            if (o1.Checked && !o2.Checked)
            {
                return -1;
            }
            else if (o1.Checked.Equals(o2.Checked))
            {
                if (o1.ImageIndex < o2.ImageIndex)
                {
                    return -1;
                }
                else if (o1.ImageIndex == o2.ImageIndex)
                {
                     return ObjectCompare.Compare(o1.Text.Trim(), o2.Text.Trim());
                }
                else return 1;
            }
            else return 1;
        }
    }

    public class NumberCaseInsensitiveComparer : CaseInsensitiveComparer
    {
        public NumberCaseInsensitiveComparer()
            : base()
        {
        }

        /// <summary>
        /// Method implementing IComparer.Compare method for case insensitive comparer.
        /// </summary>
        /// <param name="x">First string to be compared.</param>
        /// <param name="y">Second string to be compared.</param>
        /// <returns>This method returns 0 if x=y, one if x&gt;y and -1 when x&lt;y.</returns>
        /// <remarks>You can use this method to get the indexes to be compared for x and y parameters.
        /// </remarks>
        public int Compare(object x, object y)
        {
            if (x == null && y == null)
            {
                return 0;
            }

            if (x == null && y != null)
            {
                return -1;
            }

            if (x != null && y == null)
            {
                return 1;
            }

            // Values are compared as numbers only when both strings match the pattern: "10" vs "9"
            // compares 10 to 9 and returns 1, whereas the text fallback would put "10" first.
            if (x is string && IsDecimalNumber((string)x) && y is string && IsDecimalNumber((string)y))
            {

                try
                {
                    decimal d1 = decimal.Parse(((string)x).Trim());
                    decimal d2 = decimal.Parse(((string)y).Trim());
                    return base.Compare(d1, d2);
                }
                catch
                {
                    // decimal.Parse uses the current culture, so a string the pattern accepts can
                    // still fail, e.g. "1.234,56" where '.' is the decimal separator; x is then
                    // ordered first.
                    return -1;
                }
            }
            else
            {
                return base.Compare(x, y);
            }
        }

        /// <summary>
        /// Get number decimal separator.
        /// </summary>
        /// <returns>Number decimal separator</returns>
        private string GetNumberDecimalSeparator()
        {
            return CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
        }

        #region TYPES VALIDATION

        /// <summary>
        /// Accepts an optional minus, then either plain digits or 1-3 digits followed by groups of
        /// three after ',' or '.', then an optional fraction after ',' or '.'. For example,
        /// "-1,234.5" and "12" match, but " 12" and "1e3" do not, so callers pass trimmed text.
        /// </summary>
        private bool IsDecimalNumber(string strNumber)
        {
            System.Text.RegularExpressions.Regex objNotWholePattern = new System.Text.RegularExpressions.Regex(
                "^-?(\\d+|(\\d{1,3}((,|\\.)\\d{3})*))((,|\\.)\\d+)?$");
            return objNotWholePattern.IsMatch(strNumber);
        }

        #endregion
    }

}
