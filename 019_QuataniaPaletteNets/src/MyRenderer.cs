/*
 * Two ToolStrip renderers built on the professional look. MyRenderer draws a thin gray outline
 * around each plain button and each split button, after the normal background. Both renderers
 * remove the tool strip's own border.
 */
using System.Windows.Forms;

namespace Quatania.PaletteNets
{
    public class MyRenderer : ToolStripProfessionalRenderer
    {
        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e)
        {
            // Other item kinds keep the default background with no outline.
            if (e.Item is ToolStripButton button)
            {
                base.OnRenderButtonBackground(e);
                var rect = new System.Drawing.Rectangle(System.Drawing.Point.Empty, new System.Drawing.Size(button.Width, button.Height));
                // Width and height are reduced by 1 because DrawRectangle strokes the right and
                // bottom edges one pixel past the given size, which would clip them.
                rect = new System.Drawing.Rectangle(0, 0, button.Width - 1, button.Height - 1);
                e.Graphics.DrawRectangle(System.Drawing.Pens.Gray, rect);
            }
            else
            {
                base.OnRenderButtonBackground(e);
            }
        }

        protected override void OnRenderSplitButtonBackground(ToolStripItemRenderEventArgs e)
        {
            if (e.Item is ToolStripSplitButton button)
            {
                base.OnRenderSplitButtonBackground(e);
                var rect = new System.Drawing.Rectangle(System.Drawing.Point.Empty, new System.Drawing.Size(button.Width, button.Height));
                rect = new System.Drawing.Rectangle(0, 0, button.Width - 1, button.Height - 1);
                e.Graphics.DrawRectangle(System.Drawing.Pens.Gray, rect);
            }
            else
            {
                base.OnRenderSplitButtonBackground(e);
            }
        }

        /// <summary>
        /// An empty override draws nothing, so the strip shows no border.
        /// </summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            //Elimino il bordo originale
        }
    }

    /// <summary>
    /// Keeps the default button drawing and only removes the strip border.
    /// </summary>
    public class MyRenderer2 : ToolStripProfessionalRenderer
    {
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            //Elimino il bordo originale
        }
    }
}
