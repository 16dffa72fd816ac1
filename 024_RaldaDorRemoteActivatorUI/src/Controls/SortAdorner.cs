/*
 * An adorner that draws a sort arrow on a column header. The arrow is a small black triangle that
 * points up for ascending and down for descending. It is placed 15 units in from the header's
 * right edge and centred vertically.
 */
namespace RaldaDor.RemoteActivatorUI.Controls
{
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Media;

    /// <summary>
    /// Draws the sort arrow at the right edge of a column header.
    /// </summary>
    public class SortAdorner : Adorner
    {
        /// <summary>
        /// Both triangles are 7 units wide and 4 high, parsed once and shared by every adorner.
        /// </summary>
        private static readonly Geometry s_ascending = Geometry.Parse("M 0 4 L 3.5 0 L 7 4 Z");
        private static readonly Geometry s_descending = Geometry.Parse("M 0 0 L 3.5 4 L 7 0 Z");

        public SortAdorner(UIElement element, ListSortDirection direction)
            : base(element)
        {
            Direction = direction;
        }

        public ListSortDirection Direction { get; private set; }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            // Headers narrower than 20 get no arrow, since the 15-unit inset would crowd the text.
            if (AdornedElement.RenderSize.Width < 20)
            {
                return;
            }
            // Example: for a header 100×25, the offset is (85, 10), so the arrow spans x 85–92 and
            // y 10–14, which centres it vertically.
            drawingContext.PushTransform(new TranslateTransform(AdornedElement.RenderSize.Width - 15, (AdornedElement.RenderSize.Height - 5) / 2));
            drawingContext.DrawGeometry(Brushes.Black, null, Direction == ListSortDirection.Ascending ? s_ascending : s_descending);
            // Removes the translation so the context is left as it was found.
            drawingContext.Pop();
        }
    }
}
