/*
 * A TabPage subclass with an empty constructor and no tab content of its own.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Quatania.cdrilievo
{
    public class toolStripTab : TabPage
    {
        private IContainer components;

        public toolStripTab()
        {
        }

        /// <summary>
        /// Ignores tipo and always returns true.
        /// </summary>
        public bool addToolStripTab(int tipo)
        {
            return true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }
    }
}
