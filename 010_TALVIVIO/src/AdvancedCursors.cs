/*
 * Loads a cursor file through the Win32 LoadCursorFromFile call and wraps the returned handle in a
 * WinForms Cursor.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace TALVIVIO
{
  public class AdvancedCursors
  {
    [DllImport("User32.dll", EntryPoint = "LoadCursorFromFile")]
    private static extern IntPtr LoadCursorFromFile(string str);

    public static Cursor Create(string filename)
    {
      IntPtr hwnd = LoadCursorFromFile(filename);
      // A zero handle means the load failed, so an exception is thrown instead.
      if (!IntPtr.Zero.Equals(hwnd))
      {
        return new Cursor(hwnd);
      }
      else
      {
        throw new ApplicationException("Could not create cursor from file " + filename);
      }
    }
  }
}
