/*
 * Shows the wait cursor app-wide until Dispose, then restores the override saved at construction,
 * so properly nested instances unwind to the original cursor.
 */
namespace RaldaDor.RemoteActivatorUI.Utils
{
    using System;
    using System.Windows.Input;

    public class WaitCursor : IDisposable
    {
        private Cursor _previousCursor;

        public WaitCursor()
        {
            _previousCursor = Mouse.OverrideCursor;
            Mouse.OverrideCursor = Cursors.Wait;
        }

        public void Dispose()
        {
            Mouse.OverrideCursor = _previousCursor;
        }
    }
}
