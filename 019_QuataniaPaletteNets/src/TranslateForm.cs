/*
 * Replaces the visible text of Windows Forms controls and tool strip items with what
 * TranslationManager.TrMsg returns for their current text, so it must run while they still hold
 * their original text.
 */
using System.Windows.Forms;

namespace Quatania.PaletteNets
{
    public static class TranslateForm
    {
        /// <summary>
        /// Recurses through child controls at every depth, so passing a form's Controls also covers
        /// nested containers.
        /// </summary>
        public static void Translate(Control.ControlCollection controls, TranslationManager diz)
        {
            foreach (Control cntrl in controls)
            {
                cntrl.Text = diz.TrMsg(cntrl.Text);
                Translate(cntrl.Controls, diz);
            }
        }

        /// <summary>
        /// Only top-level menu items are translated; submenu items keep their text.
        /// </summary>
        public static void Translate(ContextMenuStrip cms, TranslationManager diz)
        {
            foreach (ToolStripItem tsi in cms.Items)
            {
                tsi.Text = diz.TrMsg(tsi.Text);
            }
        }

        public static void Translate(ToolStrip ts, TranslationManager diz)
        {
            foreach (ToolStripItem tsi in ts.Items)
            {
                // Separators are skipped; dropdown and split buttons also get their direct
                // dropdown items translated, one level deep and without tooltips.
                if (!(tsi is ToolStripSeparator))
                {
                    tsi.Text = diz.TrMsg(tsi.Text);
                    tsi.ToolTipText = diz.TrMsg(tsi.ToolTipText);
                    if (tsi is ToolStripDropDownButton)
                    {
                        foreach (ToolStripItem tsi2 in (tsi as ToolStripDropDownButton).DropDownItems)
                            tsi2.Text = diz.TrMsg(tsi2.Text);
                    }
                    else if (tsi is ToolStripSplitButton)
                    {
                        foreach (ToolStripItem tsi2 in (tsi as ToolStripSplitButton).DropDownItems)
                            tsi2.Text = diz.TrMsg(tsi2.Text);
                    }
                }
            }
        }
    }
}
