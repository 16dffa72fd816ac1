/*
 * Wraps a raw window handle as IWin32Window so that WinForms can accept it wherever an owner
 * window is required.
 */
using System;
using System.Windows.Forms;

namespace TALVIVIO
{
  public class WindowWrapper : IWin32Window
  {
    private IntPtr _hwnd;

    public WindowWrapper(IntPtr handle)
    {
      _hwnd = handle;
    }

    public IntPtr Handle
    {
      get { return _hwnd; }
    }
  }
}
