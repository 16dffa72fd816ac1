using System.Windows.Forms;

namespace Quatania.PaletteHyd
{
    /// <summary>
    /// Applies the translated text to controls, context menus and toolbars, using the language of
    /// the TranslationManager.
    /// </summary>
    public static class TranslateForm
    {
        /// <summary>
        /// Traduce tutti i menù dei form presenti
        /// </summary>
        /// <param name="controls">Collezione controlli</param>
        /// <param name="diz">Traduttore</param>
        public static void Translate(Control.ControlCollection controls, TranslationManager diz)
        {
            // Recurses into child controls so that nested panels and group boxes are translated
            // too.
            foreach (Control c in controls)
            {
                c.Text = diz.TrMsg(c.Text);
                Translate(c.Controls,diz);
            }

        }
        /// <summary>
        /// Traduce testo del contextmenù
        /// </summary>
        /// <param name="cms">ContextmenùStrip</param>
        /// <param name="diz">Traduttore</param>
        public static void Translate(ContextMenuStrip cms, TranslationManager diz)
        {

            // Only the top level of the context menu is translated; submenus keep their text.
            foreach (ToolStripItem tsi in cms.Items)
            {
                tsi.Text = diz.TrMsg(tsi.Text);
            }

        }

        /// <summary>
        /// Traduce testo della toolstrip
        /// </summary>
        /// <param name="ts">ToolStrip</param>
        /// <param name="diz">Traduttore</param>
        public static void Translate(ToolStrip ts, TranslationManager diz)
        {
            foreach (ToolStripItem tsi in ts.Items)
            {
                tsi.Text = diz.TrMsg(tsi.Text);
                // The tooltip is taken from the text that has just been translated, so it ends up
                // equal to the item's text.
                tsi.ToolTipText = diz.TrMsg(tsi.Text);
                if (tsi is ToolStripDropDownButton)
                {
                    // Only one level of the drop-down items is translated.
                    foreach (ToolStripItem tsti in (tsi as ToolStripDropDownButton).DropDownItems)
                    {
                        tsti.Text = diz.TrMsg(tsti.Text);
                    }

                }
            }

        }
    }
}
