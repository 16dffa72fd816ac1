using Autodesk.AutoCAD.ApplicationServices;
using System;
using System.Windows.Forms;

namespace Quatania.PaletteHyd
{
  /// <summary>
  /// MANAGE panel of the sewer palette: the network commands whose end the palette follows
  /// (CDSETSEW network settings, CDIOSEW network import/export, see CDPaletteCommand.Update).
  /// </summary>
  public class UC_ManagerSewer : UserControl
  {
    private Document dwg;
    private Button b_cdsetsew;
    private Button b_cdiosew;

    public UC_ManagerSewer(TranslationManager _diz, Document _dwg)
    {
      dwg = _dwg;
      b_cdsetsew = new Button { Name = "b_cdsetsew", Text = _diz.TrMsg("Impostazioni rete"), Dock = DockStyle.Top, BackColor = CDPaletteCommand.BgButtonColor };
      b_cdiosew = new Button { Name = "b_cdiosew", Text = _diz.TrMsg("Importa/Esporta rete"), Dock = DockStyle.Top, BackColor = CDPaletteCommand.BgButtonColor };
      b_cdsetsew.Click += (s, e) => SendCommandLine("cdsetsew\n");
      b_cdiosew.Click += (s, e) => SendCommandLine("cdiosew\n");
      Controls.Add(b_cdiosew);
      Controls.Add(b_cdsetsew);
      BackColor = CDPaletteCommand.BgColor3;
      Height = 60;
    }

    private void SendCommandLine(string msg)
    {
      if (dwg != null) dwg.SendStringToExecute(msg, true, false, false);
    }
  }
}
