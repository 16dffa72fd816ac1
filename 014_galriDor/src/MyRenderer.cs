namespace galriDor {
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Renderizzatore personalizzato per la tool strip.
    /// </summary>
    public class MyRenderer : ToolStripProfessionalRenderer {
        /// <summary>
        /// Disegna lo sfondo dei pulsanti selezionabili evidenziando quelli selezionati.
        /// </summary>
        protected override void OnRenderButtonBackground(ToolStripItemRenderEventArgs e) {
            // Any other item type, or a button that does not toggle on click, falls through to the
            // base renderer's normal background.
            ToolStripButton b = e.Item as ToolStripButton;
            if (b != null && b.CheckOnClick && b.Checked) {
                var r = new Rectangle(Point.Empty, e.Item.Size);
                e.Graphics.FillRectangle(Brushes.Azure, r);
                // The border is drawn over the same rectangle as the fill, so checked buttons
                // always show an outline.
                e.Graphics.DrawRectangle(new Pen(Brushes.Black), r);
                return;
            }
            base.OnRenderButtonBackground(e);
        }
    }
}
