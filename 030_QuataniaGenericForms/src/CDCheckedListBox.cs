/*
 * Keeps an integer in CDCheckListBoxValue as a running sum of the flags of the checked items in a
 * checked list box. setBits reads a list of value and text pairs from a record column and rebuilds
 * the items, checking each one whose flag bits are all set in the current value. It then sizes the
 * control to fit the items. After that, each check change adds the item's flag to the value and
 * each uncheck subtracts it. The value must therefore be set before setBits for the initial checks
 * to match it.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using Quatania.GenericDatoMgd;

namespace Quatania.GenericForms
{
    class CDCheckedListBox : CheckedListBox
    {
        /// <summary>
        /// True only while setBits adds items, so OnItemCheck ignores any check changes made during
        /// that time and the value is not altered by the rebuild.
        /// </summary>
        private bool addingItems;

        private int cdCheckListBoxValue;
        public int CDCheckListBoxValue
        {
            get { return cdCheckListBoxValue; }
            set { cdCheckListBoxValue = value; }
        }

        /// <summary>
        /// Runs parallel to Items: the entry at each index holds the flag for the item at that
        /// index, and OnItemCheck looks it up by ice.Index.
        /// </summary>
        List<Bits> campoDiBits = new List<Bits>(); 

        public CDCheckedListBox()
        {
            this.CheckOnClick = true;
        }

        /// <summary>
        /// Uses arithmetic, not bitwise operations. With flags 1 and 4 and a value of 1, checking
        /// the second item gives 5, and then unchecking the first gives 4.
        /// </summary>
        protected override void OnItemCheck(ItemCheckEventArgs ice)
        {
            if (!addingItems)
            {
                if (ice.NewValue == CheckState.Checked)
                {
                    this.cdCheckListBoxValue += campoDiBits[ice.Index].Bit;
                }
                else
                {
                    this.cdCheckListBoxValue -= campoDiBits[ice.Index].Bit;
                }
            }
        }

        public bool setBits(IDatiRecord record, DatoMgd colonna)
        {
            int index;
            if (record == null)
                return false;
            DatoMgd valori = new DatoMgd();
            System.Collections.ArrayList lstValori = new System.Collections.ArrayList();
            // Only when getDato's result has bit 1024 set are the items rebuilt; otherwise the
            // list and items are left as they were and false is returned.
            if ((record.getDato(colonna.intero, valori) & 1024) == 1024)
            {
                this.campoDiBits.Clear();
                // If cdObj is not an IBitDato, the flag list stays empty, Items are cleared below
                // and the method returns false.
                if (valori.cdObj is IBitDato)
                {
                    (valori.cdObj as IBitDato).getListaBit(lstValori);

                    for (index = 0; index < lstValori.Count; index++)
                    {
                        Bits bit = new Bits((lstValori[index] as DatoMgd).intero, (lstValori[index] as DatoMgd).stringa);
                        // Appends to the list cleared above, so a second call on the same instance
                        // holds only the new items.
                        this.campoDiBits.Add(bit);
                    }
                }

                this.Items.Clear();

                addingItems = true;

                foreach (Bits bit in this.campoDiBits)
                {
                    // An item starts checked only when every bit of its flag is in the value. For
                    // flag 6 and value 4, 4 & 6 gives 4, which is not 6, so the item is unchecked.
                    if ((this.cdCheckListBoxValue & bit.Bit) == bit.Bit)
                    {
                        this.Items.Add(bit.Str, true);
                    }
                    else
                    {
                        this.Items.Add(bit.Str, false);
                    }
                }

                addingItems = false;

                // Width and height are first grown from each item's rectangle and then set to
                // PreferredSize. The editing control reads that final size to size its form.
                this.Height = 0;
                for (int i = 0; i < Items.Count; i++)
                {
                    System.Drawing.Rectangle rec = GetItemRectangle(i);

                    if (rec.Width > this.Width)
                    {
                        this.Width = rec.Width;
                    }
                    this.Height += rec.Height;
                }
                this.Width = this.PreferredSize.Width;
                this.Height = this.PreferredSize.Height;

                // Returns true only when at least one item was added.
                if (this.Items.Count > 0)
                    return true;
            }
            
            return false;
        }
    }

    /// <summary>
    /// Pairs a flag value with the text shown for it in the list.
    /// </summary>
    class Bits
    {
        private int bit;

        public int Bit
        {
            get { return bit; }
            set { bit = value; }
        }

        private string str;

        public string Str
        {
            get { return str; }
            set { str = value; }
        }

        public Bits(int _bit, string _str)
        {
            bit = _bit;
            str = _str;
        }
    }
}
