/*
 * Fixed-size form whose single Ok button closes it; its layout comes from InitializeComponent.
 */
using System;
using System.Windows.Forms;

namespace Quatania.viewersupp
{
    public partial class Main : Form
    {
        public Main()
        {
            InitializeComponent();
        }

        private void button_ok_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
