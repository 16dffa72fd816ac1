/*
 * Opens a modal form with the install path and a language code read from a settings file, but only
 * after the project manager reports it is initialized and the active environment is 4. A
 * translator for this DLL localizes the refusal message.
 */
using System.Text;
using Quatania.CDTranslatorMgd;
using System.Windows.Forms;
using Quatania.ProjectManager;
using System.IO;

namespace Quatania.CDManufattiAPP
{
  public static class CDManufattiApp_cmd
  {
    public static void run()
    {

      string cdPath;
      string currLanguage;

      string title = "Civil Design";
      // Returns silently, with no message, when the project manager isn't initialized.
      if (!CDProjectManager.IsCDInizializzato())
        return;

      cdPath = CDProjectManager.Utils().GetCDPath();

      currLanguage = SelectLanguage(cdPath);

      string sender = "CDManufattiAPP.dll";
      IDizionarioMgd traduttore = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario(sender);

      // Any other environment value shows the translated message and skips the form.
      if (CDProjectManager.Utils().GetAmbienteAttivo() != 4)
      {
        MessageBox.Show(traduttore.TrMsg("Per utilizzare questo comando e' necessario attivare un profilo."), title, MessageBoxButtons.OK, MessageBoxIcon.None);
        return;
      }

      CDManufattiApp_Form manuf = new CDManufattiApp_Form(title, cdPath, currLanguage);
      manuf.ShowDialog();
    }

    static string SelectLanguage(string cdPath)
    {
      StringBuilder languageFilename = new StringBuilder("Language.set");

      string currentLanguage;
      try
      {
        // The name is appended without a separator, so cdPath must already end with one; the full
        // file text is returned unchanged, including any trailing newline.
        currentLanguage = new StreamReader(cdPath + languageFilename.ToString()).ReadToEnd();
      }
      catch
      {
        // Any failure opening or reading the file falls back to "ITA".
        return "ITA";
      }

      return currentLanguage;
    }
  }
}
