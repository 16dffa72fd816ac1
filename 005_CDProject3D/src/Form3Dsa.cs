/*
 * Provides the modal dialog for editing an alignment's 3D project: the left and right slopes, the
 * left and right marginal elements and the central section are each edited in a grid, with
 * settings panels chosen from a tree. The constructor takes copies of the five alignment groups,
 * and every grid edit, paste check and Excel import works on those copies. FormClosing validates
 * the copies and writes them back with setContainer only when the dialog ends with OK or Yes.
 * Excel export and import use SpreadsheetLight and a fixed sheet layout, so both methods must
 * change together. Point picking hands control to the CAD main window through user32 calls and
 * then takes it back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Quatania.CDTranslatorMgd;
using Quatania.GenericForms;
using Quatania.GenericDatoMgd;
using Quatania.CDEngineeringMix;
using Quatania.CDEngineeringMix.SezAut3D;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.CDFoundationMix;
using Quatania.CDFoundationMix.Group;
using Quatania.CD_SE_3Mgd;
using Quatania.CADInterfaceMgd;
using System.Runtime.InteropServices;
using System.IO;
using System.Diagnostics;
using Quatania.CADFactoryMgd;

namespace CDProject3D
{
    /// <summary>
    /// The dialog's data lives in the five IGroup copies and in cd3dsa, which is read and written
    /// through numeric data codes; grid and dictionary events change them, and FormClosing commits
    /// them.
    /// </summary>
    public class Form3Dsa : Form
   {
      /// <summary>
      /// Set while GridControlRecordChanged runs. If the setDato calls it makes raise RecordChanged
      /// again, the handler returns at once instead of recursing.
      /// </summary>
      private bool isRecordChanged = false;
      private IDizionarioMgd diz = null;
      /// <summary>
      /// Section object whose settings are read and written by numeric code: 1 holds the 3D-object
      /// search distance, 7 the marginal-element flag, 18 the central-grid layout switch, and 19 to
      /// 22 the per-style block and superelevation values.
      /// </summary>
      private ISezAut3DMgd cd3dsa = null;
      private ITracciato tracciato = null;
      /// <summary>
      /// Main window handle of the hosting process. The user32 wrappers at the end of the class use
      /// it to enable, activate and focus the CAD window while a point is picked.
      /// </summary>
      private nint _CADWindowHandle;
      /// <summary>
      /// Start and end chainage of the alignment, read from codes 22153 and 22154. Chainage cells
      /// are clamped to this range, and both values are shown in the tree and passed to UC_3DObj.
      /// </summary>
      private double progI, progF;
      private CDDictionaryControl dictDisegno;
      private CDDictionaryControl dictScarpate;
      private CDDictionaryControl dictSezCentrale;
      private CDDictionaryControl dictElMarginali;
      private CDGridControl gc_scarpSX;
      private CDGridControl gc_emSX;
      private CDGridControl gc_sc;
      private CDGridControl gc_emDX;
      private CDGridControl gc_scarpDX;
      /// <summary>
      /// Working copies made with getCopia in the constructor; they replace the alignment's groups
      /// only in FormClosing.
      /// </summary>
      private IGroup scarpSXGroup;
      private IGroup emSXGroup;
      private IGroup scGroup;
      private IGroup emDXGroup;
      private IGroup scarpDXGroup;
      private TreeNode root;
      private TreeNode nodeSettings;
      private TreeNode nodeDisegno;
      private TreeNode nodeElMarginali;
      private TreeNode nodeSezCentrale;
      private TreeNode nodeScarpate;
      private TreeNode nodeVariabili;
      private TreeNode node3dobj;
      private string secTemplateDir = "";
      private string nomeTracciato = "";
      /// <summary>
      /// Style list ordered by SAU_Manager from the two marginal-element groups and the central
      /// group; it is rebuilt on each commit and in UpdateSezAut.
      /// </summary>
      private List<SAU_Element> listaSAU;
      /// <summary>
      /// True only while a bulk change on the central grid is running, between
      /// GridControlInitChange and GridControlEndChange; row adds and deletes do not set it.
      /// </summary>
      private bool massiveWork = false;
      /// <summary>
      /// Block names met in pasted rows that cd3dsa does not know; they are shown in one dialog
      /// when the bulk change ends.
      /// </summary>
      private List<string> invalidPastedBlocks = new List<string>();
      private Obj3DManager obj3dMan;
      private VariabiliCustomCtrl varCustom;
      public bool ViewErrors { get; set; }
      /// <summary>
      /// Fixed en-US culture, so exported cells and tree labels always use '.' as the decimal
      /// separator whatever the system locale.
      /// </summary>
      System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
      /// <summary>
      /// Defaults only; the constructor replaces both from its decimal-count argument, e.g. 2 gives
      /// "N2".
      /// </summary>
      private int numdec = 3;
      private string decmasc = "N3";
      /// <summary>
      /// Names a custom variable may not take; import skips VAR_ sheets whose suffix is one of
      /// these.
      /// </summary>
      private List<string> variabiliRiservate = new List<string>() { "RS", "RD", "-RS", "-RD", "CL", "CR", "FL", "FR" };

      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.SplitContainer sc_main;
      private System.Windows.Forms.SplitContainer sc_data;
      private System.Windows.Forms.Button b_cancel;
      private System.Windows.Forms.Button b_OK;
      private System.Windows.Forms.SplitContainer sc_prop;
      private System.Windows.Forms.TreeView tv_prop;
      private System.Windows.Forms.GroupBox gb_data;
      private System.Windows.Forms.TabControl tabDati;
      private System.Windows.Forms.TabPage tp_scarpata_sx;
      private System.Windows.Forms.TabPage tp_em_sx;
      private System.Windows.Forms.TabPage tp_sc;
      private System.Windows.Forms.TabPage tp_em_dx;
      private System.Windows.Forms.TabPage tp_scarpata_dx;
      private System.Windows.Forms.ImageList imageTabDati;
      private System.Windows.Forms.Button b_LoadBlock;
      private System.Windows.Forms.Button b_expExcel;
      private System.Windows.Forms.Button b_impExcel;
      private System.Windows.Forms.Button b_save;

      //Form3Dsa
      public Form3Dsa(IDizionarioMgd _diz, ISezAut3DMgd _cd3dsa, ITracciato _tracciato, Obj3DManager _o3dm, int _ndec)
      {
         // Must run first, because every statement below uses designer controls it creates.
         InitializeComponent();
         diz = _diz;
         cd3dsa = _cd3dsa;
         obj3dMan = _o3dm;
         tracciato = _tracciato;
         numdec = _ndec;
         decmasc = "N" + _ndec.ToString();
         // The dialog runs inside the CAD process, so this is the CAD main window that the pick
         // helpers hand focus to.
         _CADWindowHandle = Process.GetCurrentProcess().MainWindowHandle;
         secTemplateDir = CADFactory.GetGeneralUtils().GetCDPath() + "Section_templates";
         // Tree selection drives which settings panel is shown. BeforeSelect saves custom
         // variables before AfterSelect rebuilds the panels.
         tv_prop.AfterSelect += new TreeViewEventHandler(Tv_prop_AfterSelect);
         tv_prop.BeforeSelect += new TreeViewCancelEventHandler(Tv_prop_BeforeSelect);
         this.SizeChanged += new EventHandler(Form3Dsa_SizeChanged);
         b_LoadBlock.Click += new EventHandler(B_LoadBlock_Click);
         this.FormClosing += new FormClosingEventHandler(Form3Dsa_FormClosing);
         b_expExcel.Click += new EventHandler(EsportaExcelClick);
         b_impExcel.Click += new EventHandler(ImportaExcelClick);
         this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(Form3Dsa_HelpButtonClicked);

         // Each dictionary control shows one page of cd3dsa's settings, selected by the second
         // argument (4, 3, 1 or 2). The marginal-element page has no button handler attached.
         dictDisegno = new CDDictionaryControl();
         dictDisegno.Dock = DockStyle.Fill;
         dictDisegno.setDictionaryData(cd3dsa, 4);
         dictDisegno.CDButtonClick += new DatiDictionaryEventHandler(DictionaryControlButtonClick);

         dictScarpate = new CDDictionaryControl();
         dictScarpate.Dock = DockStyle.Fill;
         dictScarpate.CDButtonClick += new DatiDictionaryEventHandler(DictionaryControlButtonClick);
         dictScarpate.setDictionaryData(cd3dsa, 3);

         dictSezCentrale = new CDDictionaryControl();
         dictSezCentrale.Dock = DockStyle.Fill;
         dictSezCentrale.setDictionaryData(cd3dsa, 1);
         dictSezCentrale.CDButtonClick += new DatiDictionaryEventHandler(DictionaryControlButtonClick);

         dictElMarginali = new CDDictionaryControl();
         dictElMarginali.Dock = DockStyle.Fill;
         dictElMarginali.setDictionaryData(cd3dsa, 2);

         gc_scarpSX = new CDGridControl();
         gc_scarpSX.CDButtonClick += new DatiTableEventHandler(GridControlButtonClick);
         gc_scarpSX.Dock = DockStyle.Fill;
         // The grid is bound to a copy, so Cancel discards all edits. Every group shares
         // GridControlRecordChanged, which clamps chainage on entry.
         scarpSXGroup = tracciato.getGroup(1520).getCopia() as IGroup;
         scarpSXGroup.RecordChanged += new DatiTableEventHandler(GridControlRecordChanged);
         gc_scarpSX.setDatiTable(scarpSXGroup);
         tp_scarpata_sx.Controls.Add(gc_scarpSX);

         gc_emSX = new CDGridControl();
         gc_emSX.CDButtonClick += new DatiTableEventHandler(GridControlButtonClick);
         gc_emSX.Dock = DockStyle.Fill;
         emSXGroup = tracciato.getGroup(1533).getCopia() as IGroup;
         emSXGroup.RecordChanged += new DatiTableEventHandler(GridControlRecordChanged);
         gc_emSX.setDatiTable(emSXGroup);
         tp_em_sx.Controls.Add(gc_emSX);

         gc_sc = new CDGridControl();
         gc_sc.CDButtonClick += new DatiTableEventHandler(GridControlButtonClick);
         gc_sc.Dock = DockStyle.Fill;
         scGroup = tracciato.getGroup(1532).getCopia() as IGroup;
         // Blocks referenced by a stored path are loaded into cd3dsa's block list before binding,
         // so section names in existing rows resolve.
         AggiornaBlocchiConPercorso(scGroup);
         scGroup.RecordChanged += new DatiTableEventHandler(GridControlRecordChanged);
         // Only the central grid reports the start and end of bulk changes, so pasted block names
         // are checked only there.
         gc_sc.CDGridControlInitChange += new DatiTableEventHandler(GridControlInitChange);
         gc_sc.CDGridControlEndChange += new DatiTableEventHandler(GridControlEndChange);
         DatoMgd dProj = new DatoMgd();
         // Boolean code 18 picks the central grid's column layout, 5 when true and 0 otherwise.
         // DictionaryControlButtonClick switches the same layout when the setting is toggled.
         cd3dsa.getDato(18, dProj);
         int idColonne = dProj.booleano ? 5 : 0;
         gc_sc.setDatiTable(scGroup, idColonne);
         tp_sc.Controls.Add(gc_sc);

         gc_emDX = new CDGridControl();
         gc_emDX.CDButtonClick += new DatiTableEventHandler(GridControlButtonClick);
         gc_emDX.Dock = DockStyle.Fill;
         emDXGroup = tracciato.getGroup(1534).getCopia() as IGroup;
         emDXGroup.RecordChanged += new DatiTableEventHandler(GridControlRecordChanged);
         gc_emDX.setDatiTable(emDXGroup);
         tp_em_dx.Controls.Add(gc_emDX);

         gc_scarpDX = new CDGridControl();
         gc_scarpDX.CDButtonClick += new DatiTableEventHandler(GridControlButtonClick);
         gc_scarpDX.Dock = DockStyle.Fill;
         scarpDXGroup = tracciato.getGroup(1519).getCopia() as IGroup;
         scarpDXGroup.RecordChanged += new DatiTableEventHandler(GridControlRecordChanged);
         gc_scarpDX.setDatiTable(scarpDXGroup);
         tp_scarpata_dx.Controls.Add(gc_scarpDX);

         // Reads the alignment name (22400) and the chainage range. Init must come after these
         // reads because it prints them in the tree.
         DatoMgd d = new DatoMgd(22400);
         tracciato.getDato(d);
         nomeTracciato = d.stringa;
         d = new DatoMgd(22153);
         tracciato.getDato(d);
         progI = d.reale;
         d = new DatoMgd(22154);
         tracciato.getDato(d);
         progF = d.reale;
         Init();

         // Runs last, so the designer texts of every nested control, including the tab page
         // titles, pass through the dictionary.
         TraduciForm(this);
      }
      //TraduciForm
      private void TraduciForm(Control c)
      {
         // Recurses through the whole control tree; a control with no children ends the recursion
         // after its own text is translated.
         c.Text = diz.TrMsg(c.Text);
         foreach (Control ctrl in c.Controls)
         {
            TraduciForm(ctrl);
         }
      }
      //Form3Dsa_HelpButtonClicked
      private void Form3Dsa_HelpButtonClicked(object sender, System.ComponentModel.CancelEventArgs e)
      {
         // The topic path is wrapped in quotes so that cdhelp.exe receives it as one argument.
         var path = "\"" + CADFactory.GetGeneralUtils().GetCDPath() + "|_Comando_Planimetria_di_Progetto_Controllata_Modello_3D_cd3dsa_.htm\"";
         try
         {
            // Any failure to start the help viewer is ignored, so the dialog stays usable.
            Process.Start(CADFactory.GetGeneralUtils().GetCDPath() + "cdhelp.exe", path);
         }
         catch { }
      }
      //ImportaExcelClick
      private void ImportaExcelClick(object sender, EventArgs e)
      {
         // Selecting the drawing node first raises BeforeSelect, which saves the custom-variable
         // panel if it is open, before the import rewrites variable groups.
         tv_prop.SelectedNode = nodeDisegno;
         OpenFileDialog fileDialog = new OpenFileDialog();
         fileDialog.RestoreDirectory = true;
         fileDialog.Filter = "File Excel (*.xlsx)|*.xlsx";
         fileDialog.Title = diz.TrMsg("Importa dati Progetto 3D");
         if (fileDialog.ShowDialog() == DialogResult.Cancel) return;
         string file = fileDialog.FileName;
         string tmpFile = "";
         SpreadsheetLight.SLDocument slDoc = null;
         // If the workbook cannot be opened in place, it is copied to a temporary file in the CD
         // folder and that copy is opened. If that also fails, the first exception's message is
         // shown.
         try
         {
            slDoc = new SpreadsheetLight.SLDocument(file);
         }
         catch(Exception ex)
         {
            tmpFile = CADFactory.GetGeneralUtils().GetCDPath() + "_tempCd3dsa.xlsx";
            try
            {
               File.Copy(file, tmpFile, true);
               slDoc = new SpreadsheetLight.SLDocument(tmpFile);
            }
            catch
            {
               MessageBox.Show(ex.Message, "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Error);
               return;
            }
         }
         // Error codes: -1 means fewer than five sheets, -2 a wrong name among the first five, -3
         // an extra sheet without a VAR_ or 3DOBJ_ prefix, and -4 a sheet with too few columns.
         // Any negative code stops the import before data is touched.
         int err = 1;
         List<string> wSheets = slDoc.GetWorksheetNames();
         if (wSheets.Count < 5)
         {
            err = -1;
            MessageBox.Show(null, diz.TrMsg("Il file Excel contiene un numero di fogli errato!"), "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Error);
            slDoc.CloseWithoutSaving();
            return;
         }
         // Names are compared with the translated titles, so the file must have been exported with
         // the same dictionary language.
         if (wSheets[0] != diz.TrMsg("Scarpata SX") || wSheets[1] != diz.TrMsg("El. Marginale SX") || wSheets[2] != diz.TrMsg("Sezione CENTRALE")
            || wSheets[3] != diz.TrMsg("El. Marginale DX") || wSheets[4] != diz.TrMsg("Scarpata DX"))
         {
            err = -2;
         }
         int varExcelNumber = 0;
         int objExcelNumber = 0;
         // Counts VAR_ sheets for the ten-slot variable limit applied later. The first sheet with
         // another prefix sets -3 and stops the scan.
         if (wSheets.Count > 5)
         {
            for (int iSheet = 5; iSheet < wSheets.Count; iSheet++)
            {
               if (!wSheets[iSheet].StartsWith("VAR_") && !wSheets[iSheet].StartsWith("3DOBJ_"))
               {
                  err = -3; break;
               }
               if (wSheets[iSheet].StartsWith("VAR_")) varExcelNumber++;
               else if (wSheets[iSheet].StartsWith("3DOBJ_")) objExcelNumber++;
            }
         }
         if (err < 0)
         {
            string strErr = diz.TrMsg("Il file Excel contiene fogli con nome errato!");
            MessageBox.Show(null, strErr, "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Error);
            slDoc.CloseWithoutSaving();
            return;
         }

         // Slope sheets need at least 11 columns. A sheet holding only its header row has its name
         // replaced by "NODATA" in the local list, so the later SelectWorksheet fails and that
         // group keeps its current rows.
         slDoc.SelectWorksheet(wSheets[0]);
         var ws = slDoc.GetWorksheetStatistics();
         if (ws.EndColumnIndex < 11)
            err = -4;
         if (ws.EndRowIndex == 1) wSheets[0] = "NODATA";
         slDoc.SelectWorksheet(wSheets[4]);
         ws = slDoc.GetWorksheetStatistics();
         if (ws.EndColumnIndex < 11)
            err = -4;
         if (ws.EndRowIndex == 1) wSheets[4] = "NODATA";

         // Both marginal-element sheets need at least 2 columns and the central sheet at least 6,
         // matching what the export writes.
         for (int iWSh = 1; iWSh < 4; iWSh++)
         {
            slDoc.SelectWorksheet(wSheets[iWSh]);
            ws = slDoc.GetWorksheetStatistics();
            if (ws.EndColumnIndex < 2)
               err = -4;
            if (iWSh == 2 && ws.EndColumnIndex < 6)
               err = -4;
            if (ws.EndRowIndex == 1) wSheets[iWSh] = "NODATA";
         }

         if (wSheets.Count > 5)
         {
            for (int iWSh = 5; iWSh < wSheets.Count; iWSh++)
            {
               slDoc.SelectWorksheet(wSheets[iWSh]);
               ws = slDoc.GetWorksheetStatistics();
               if (ws.EndColumnIndex < 2)
                  err = -4;
               if (ws.EndRowIndex == 1) wSheets[iWSh] = "NODATA";
            }
         }
         // Column checks are all done before any group is cleared, so a bad sheet leaves every
         // group as it was.
         if (err == -4)
         {
            string strErr = diz.TrMsg("Il file Excel contiene fogli con numero di colonne errato!");
            MessageBox.Show(null, strErr, "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Error);
            slDoc.CloseWithoutSaving();
            return;
         }
         //SCARPATE SX e DX
         IGroup scarpata = null;
         CDGridControl scarpataCDGrid = null;
         // Pass 0 fills the left slope and pass 1 the right. When the left sheet cannot be
         // selected the loop moves on, and when the right one cannot it ends.
         for (int iwS = 0; iwS < 2; iwS++)
         {
            if (iwS == 0)
            {
               scarpata = scarpSXGroup;
               scarpataCDGrid = gc_scarpSX;
               if (!slDoc.SelectWorksheet(wSheets[0])) continue;
            }
            else
            {
               scarpata = scarpDXGroup;
               scarpataCDGrid = gc_scarpDX;
               if (!slDoc.SelectWorksheet(wSheets[4])) break;
            }

            // Members are collected into a list before removal so the group is not changed while
            // it is being enumerated.
            List<IGroupMember> grMembers = new List<IGroupMember>();
            foreach (IGroupMember member in scarpata) grMembers.Add(member);
            grMembers.ForEach(t => scarpata.Remove(t));

            // Row 1 is the header. Columns 1 to 11 map to data codes 0 to 10; columns 3 and 8
            // (codes 2 and 7) are booleans that are true only for the text "true" in any case, so
            // "TRUE" gives true and "1" gives false.
            for (int rWs = 2; rWs <= slDoc.GetWorksheetStatistics().EndRowIndex; rWs++)
            {
               IGroupMember newMemberSc = scarpata.addNew(null) as IGroupMember;
               for (int cWs = 1; cWs <= 11; cWs++)
               {
                  DatoMgd dsc = new DatoMgd(cWs - 1);
                  if (cWs == 3 || cWs == 8)
                  {
                     var vBool = slDoc.GetCellValueAsString(rWs, cWs);
                     dsc.booleano = vBool.ToLower() == "true" ? true : false;
                  }
                  else dsc.reale = slDoc.GetCellValueAsDouble(rWs, cWs);
                  newMemberSc.setDato(dsc);
               }
            }
            // Redraws the grid from the group that was just refilled.
            scarpataCDGrid.aggiornaRighe();
         }
         //EL. MARGINALI
         IGroup elMarg = null;
         CDGridControl elMargCDGrid = null;
         // Pass 0 is the left marginal element, pass 1 the central section and pass 2 the right
         // marginal element. Columns 1 and 2 go to code 0 (chainage) and code 1 (section name).
         for (int iwEM = 0; iwEM < 3; iwEM++)
         {
            if (iwEM == 0)
            {
               elMarg = emSXGroup;
               elMargCDGrid = gc_emSX;
               if (!slDoc.SelectWorksheet(wSheets[1])) continue;
            }
            else if (iwEM == 1)
            {
               elMarg = scGroup;
               elMargCDGrid = gc_sc;
               if (!slDoc.SelectWorksheet(wSheets[2])) continue;
            }
            else
            {
               elMarg = emDXGroup;
               elMargCDGrid = gc_emDX;
               if (!slDoc.SelectWorksheet(wSheets[3])) break;
            }

            List<IGroupMember> grMembers = new List<IGroupMember>();
            foreach (IGroupMember member in elMarg) grMembers.Add(member);
            grMembers.ForEach(t => elMarg.Remove(t));

            for (int rWs = 2; rWs <= slDoc.GetWorksheetStatistics().EndRowIndex; rWs++)
            {
               IGroupMember newMemberEM = elMarg.addNew(null) as IGroupMember;
               DatoMgd d = new DatoMgd(0);
               d.reale = slDoc.GetCellValueAsDouble(rWs, 1);
               newMemberEM.setDato(d);
               d = new DatoMgd(1);
               d.stringa = slDoc.GetCellValueAsString(rWs, 2);
               newMemberEM.setDato(d);
               // Only the central section has the four extra columns. Column 3 goes to code 3, 4
               // to code 5, 5 to code 4 and 6 to code 6, the same order the export writes.
               if (iwEM == 1)
               {
                  d = new DatoMgd(3);
                  d.stringa = slDoc.GetCellValueAsString(rWs, 3);
                  newMemberEM.setDato(d);
                  d = new DatoMgd(5);
                  d.reale = slDoc.GetCellValueAsDouble(rWs, 4);
                  newMemberEM.setDato(d);
                  d = new DatoMgd(4);
                  d.stringa = slDoc.GetCellValueAsString(rWs, 5);
                  newMemberEM.setDato(d);
                  d = new DatoMgd(6);
                  d.reale = slDoc.GetCellValueAsDouble(rWs, 6);
                  newMemberEM.setDato(d);
               }
            }
            elMargCDGrid.aggiornaRighe();
         }
         //VARIABILI PERSONALIZZATE
         int varGroupStartCode = 1521;
         int varGroupEndCode = 1530;
         if (wSheets.Count > 5)
         {
            // Scans the first varExcelNumber sheets after the fifth. The export writes every VAR_
            // sheet before any 3DOBJ_ sheet, so this covers them all for exported files. For
            // example, 12 VAR_ sheets cap imax at 15 and show the warning.
            int imax = 5 + varExcelNumber;
            if (varExcelNumber > (varGroupEndCode - varGroupStartCode + 1))
            {
               imax = 5 + (varGroupEndCode - varGroupStartCode + 1);
               MessageBox.Show(diz.TrMsg("Il file Excel contiene un numero di variabili maggiore di quelle massime importabili!\nVerrà importato il numero massimo"), "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            for (int iwSh = 5; iwSh < imax; iwSh++)
            {
               if (!wSheets[iwSh].StartsWith("VAR_")) continue;
               if (!slDoc.SelectWorksheet(wSheets[iwSh])) continue;
               string varGroupName = wSheets[iwSh].Replace("VAR_", "");
               // The sheet name minus its prefix is the variable name, e.g. "VAR_H1" gives "H1";
               // reserved names such as "RS" are skipped with a message.
               if (variabiliRiservate.Contains(varGroupName))
               {
                  MessageBox.Show(varGroupName + diz.TrMsg(": nome appartenente ad una variabile riservata!\nLa variabile viene tralasciata."), "CIVIL Design");
                  continue;
               }
               // Looks through the slots whose isEmpty() returns 0 for a group described by this
               // name. A match has its rows replaced from the sheet (column 1 to code 0, column 2
               // to code 1).
               bool alreadyExist = false;
               int varCode = varGroupStartCode;
               for (int i = varGroupStartCode; i <= varGroupEndCode; i++)
               {
                  IGroup varGroup = tracciato.getGroup(i);
                  if (varGroup != null && varGroup.isEmpty() == 0)
                  {
                     if (varGroupName == varGroup.getDescrizioneTipo())
                     {
                        alreadyExist = true;
                        var grMembers = new List<IGroupMember>();
                        foreach (IGroupMember member in varGroup) grMembers.Add(member);
                        grMembers.ForEach(t => varGroup.Remove(t));
                        for (int rWs = 2; rWs <= slDoc.GetWorksheetStatistics().EndRowIndex; rWs++)
                        {
                           IGroupMember newMemberVar = varGroup.addNew(null) as IGroupMember;
                           DatoMgd d = new DatoMgd(0);
                           d.reale = slDoc.GetCellValueAsDouble(rWs, 1);
                           newMemberVar.setDato(d);
                           d = new DatoMgd(1);
                           d.reale = slDoc.GetCellValueAsDouble(rWs, 2);
                           newMemberVar.setDato(d);
                        }
                     }
                     // Counts occupied slots, so after the loop varCode is 1521 plus that count;
                     // for example, slots 1521 and 1522 in use give 1523 for a new variable.
                     varCode++;
                  }
               }
               // When every slot is counted, varCode is 1531 and the sheet is dropped without a
               // message.
               if (!alreadyExist && varCode <= varGroupEndCode)
               {
                  // A new group from factory type 1400 takes the slot number as its type and the
                  // name under code 22450. setContainer adds it to the alignment straight away.
                  IGroup varGp = CDEngineeringFactory.allocaICDObject(1400) as IGroup;
                  varGp.setTipo(varCode);
                  DatoMgd dvc = new DatoMgd(22450);
                  dvc.stringa = varGroupName;
                  varGp.setDato(dvc);
                  for (int rWs = 2; rWs <= slDoc.GetWorksheetStatistics().EndRowIndex; rWs++)
                  {
                     IGroupMember newMemberVar = varGp.addNew(null) as IGroupMember;
                     DatoMgd d = new DatoMgd(0);
                     d.reale = slDoc.GetCellValueAsDouble(rWs, 1);
                     newMemberVar.setDato(d);
                     d = new DatoMgd(1);
                     d.reale = slDoc.GetCellValueAsDouble(rWs, 2);
                     newMemberVar.setDato(d);
                  }
                  tracciato.setContainer(varGp);
               }
            }
         }
         //OGGETTI 3D
         if (wSheets.Count > 5)
         {
            // The 3D-object list is emptied whenever the file has any sheet beyond the fifth, even
            // if none of them is a 3DOBJ_ sheet. A file with exactly five sheets leaves the list
            // as it is.
            obj3dMan.Obj3dElements.Clear();
            for (int iwSh = 5; iwSh < wSheets.Count; iwSh++)
            {
               if (!wSheets[iwSh].StartsWith("3DOBJ_")) continue;
               slDoc.SelectWorksheet(wSheets[iwSh]);
               Obj3DData o3d = new Obj3DData();
               // Cell B1 holds the block name, B2 its path, B3 the reference and B4 the point
               // name. A reference equal to the translated "Tracciato" becomes 0 and anything else
               // 1.
               o3d.Nome_blocco = slDoc.GetCellValueAsString(1, 2);
               o3d.Path_blocco = slDoc.GetCellValueAsString(2, 2);
               o3d.Riferimento = slDoc.GetCellValueAsString(3, 2) == diz.TrMsg("Tracciato") ? 0 : 1;
               o3d.Nome_punto = slDoc.GetCellValueAsString(4, 2);
               // An empty path falls back to the block name.
               if (o3d.Path_blocco == "") o3d.Path_blocco = o3d.Nome_blocco;
               // Row 6 is the distribution header, so data starts at row 7: chainage, rotation, XY
               // offset and Z offset.
               int rStartData = 7;
               int rEndData = slDoc.GetWorksheetStatistics().EndRowIndex;
               for (int r = rStartData; r <= rEndData; r++)
               {
                  DistributionDataElement dd = new DistributionDataElement();
                  dd.Progressiva = slDoc.GetCellValueAsDouble(r, 1);
                  // An empty rotation cell leaves Rotazione as a new DistributionDataElement has
                  // it. The export writes an empty cell for a NaN rotation.
                  if (slDoc.GetCellValueAsString(r, 2) != "")
                     dd.Rotazione = slDoc.GetCellValueAsDouble(r, 2);
                  dd.OffsetXY = slDoc.GetCellValueAsDouble(r, 3);
                  dd.OffsetZ = slDoc.GetCellValueAsDouble(r, 4);
                  o3d.distributionData.Add(dd);
               }
               obj3dMan.Obj3dElements.Add(o3d);
            }
         }

         // The temporary copy, if one was made, is deleted once all data has been read.
         if (tmpFile != "") File.Delete(tmpFile);
         MessageBox.Show(diz.TrMsg("File Excel importato!"), "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
      //EsportaExcelClick
      private void EsportaExcelClick(object sender, EventArgs e)
      {
         SaveFileDialog fileDialog = new SaveFileDialog();
         fileDialog.RestoreDirectory = true;
         fileDialog.Filter = "File Excel (*.xlsx)|*.xlsx";
         fileDialog.Title = diz.TrMsg("Esporta dati Progetto 3D");
         // Proposes a file name built from the alignment name, e.g. "Progetto3D_A1.xlsx".
         fileDialog.FileName = "Progetto3D_" + nomeTracciato + ".xlsx";
         if (fileDialog.ShowDialog() == DialogResult.Cancel) return;
         int decN = numdec;
         string decM = decmasc;
         string file = fileDialog.FileName;
         string wsScarpSx = diz.TrMsg("Scarpata SX");
         string wsElMarSx = diz.TrMsg("El. Marginale SX");
         string wsSezCen = diz.TrMsg("Sezione CENTRALE");
         string wsElMarDx = diz.TrMsg("El. Marginale DX");
         string wsScarpDx = diz.TrMsg("Scarpata DX");
         string wsVar = "VAR_";
         string wsObjPt = "3DOBJ_";
         SpreadsheetLight.SLDocument slDoc = new SpreadsheetLight.SLDocument();
         // The five fixed sheets are created in the order the import checks by index: left slope,
         // left marginal element, central section, right marginal element, right slope.
         slDoc.RenameWorksheet(SpreadsheetLight.SLDocument.DefaultFirstSheetName, wsScarpSx);
         slDoc.AddWorksheet(wsElMarSx);
         slDoc.AddWorksheet(wsSezCen);
         slDoc.AddWorksheet(wsElMarDx);
         slDoc.AddWorksheet(wsScarpDx);
         SpreadsheetLight.SLStyle hStyle = slDoc.CreateStyle();
         hStyle.SetPatternFill(DocumentFormat.OpenXml.Spreadsheet.PatternValues.Solid, Color.Yellow, Color.Red);
         //Border top
         hStyle.SetTopBorder(DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin, Color.Black);
         //Border left
         hStyle.SetLeftBorder(DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin, Color.Black);
         //Border down
         hStyle.SetBottomBorder(DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin, Color.Black);
         //Border right
         hStyle.SetRightBorder(DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin, Color.Black);
         //Set Font 
         hStyle.Font.Bold = true;
         //Stile numerico
         SpreadsheetLight.SLStyle nStyle = slDoc.CreateStyle();
         // Builds an Excel number format with numdec decimals, e.g. 3 gives "0.000".
         string formatCode = "0.";
         for (int i = 0; i < decN; i++) formatCode += "0";
         nStyle.FormatCode = formatCode;
         //Stile testo
         SpreadsheetLight.SLStyle tStyle = slDoc.CreateStyle();
         IGroup group = null;
         // Passes 0 to 2 export the left marginal element, the central section and the right
         // marginal element. Each gets chainage and section name, and the central section also
         // gets the two superelevation section names and their maxima.
         for (int iWs = 0; iWs < 3; iWs++)
         {
            if (iWs == 0)
            {
               slDoc.SelectWorksheet(wsElMarSx);
               group = emSXGroup;
            }
            else if (iWs == 1)
            {
               slDoc.SelectWorksheet(wsSezCen);
               group = scGroup;
            }
            else if (iWs == 2)
            {
               slDoc.SelectWorksheet(wsElMarDx);
               group = emDXGroup;
            }
            slDoc.SetCellValue(1, 1, diz.TrMsg("Progressiva [m]"));
            slDoc.SetCellStyle(1, 1, hStyle);
            slDoc.SetCellValue(1, 2, diz.TrMsg("Sezione tipo (CD-T)"));
            slDoc.SetCellStyle(1, 2, hStyle);
            if (iWs == 1)
            {
               slDoc.SetCellValue(1, 3, diz.TrMsg("Sezione sopraelev. SX"));
               slDoc.SetCellStyle(1, 3, hStyle);
               slDoc.SetCellValue(1, 4, diz.TrMsg("Sopraelev. max. SX [mm]"));
               slDoc.SetCellStyle(1, 4, hStyle);
               slDoc.SetCellValue(1, 5, diz.TrMsg("Sezione sopraelev. DX"));
               slDoc.SetCellStyle(1, 5, hStyle);
               slDoc.SetCellValue(1, 6, diz.TrMsg("Sopraelev. max. DX [mm]"));
               slDoc.SetCellStyle(1, 6, hStyle);
            }
            int rWs = 2;
            foreach (IGroupMember member in group)
            {
               DatoMgd dProg = new DatoMgd();
               member.getDato(0, dProg);
               // Values are written as en-US strings with decM decimals, e.g. 12.3456 with "N3"
               // becomes "12.346".
               slDoc.SetCellValueNumeric(rWs, 1, dProg.reale.ToString(decM, ci));
               slDoc.SetCellStyle(rWs, 1, nStyle);
               dProg = new DatoMgd();
               member.getDato(1, dProg);
               slDoc.SetCellValue(rWs, 2, dProg.stringa);
               slDoc.SetCellStyle(rWs, 2, tStyle);
               if (iWs == 1)
               {
                  dProg = new DatoMgd();
                  member.getDato(3, dProg);
                  slDoc.SetCellValue(rWs, 3, dProg.stringa);
                  slDoc.SetCellStyle(rWs, 3, tStyle);
                  dProg = new DatoMgd();
                  member.getDato(5, dProg);
                  slDoc.SetCellValueNumeric(rWs, 4, dProg.reale.ToString(decM, ci));
                  slDoc.SetCellStyle(rWs, 4, nStyle);
                  dProg = new DatoMgd();
                  member.getDato(4, dProg);
                  slDoc.SetCellValue(rWs, 5, dProg.stringa);
                  slDoc.SetCellStyle(rWs, 5, tStyle);
                  dProg = new DatoMgd();
                  member.getDato(6, dProg);
                  slDoc.SetCellValueNumeric(rWs, 6, dProg.reale.ToString(decM, ci));
                  slDoc.SetCellStyle(rWs, 6, nStyle);
               }
               rWs++;
            }
            // Autofits columns 1 and 2, or 1 to 6 on the central sheet.
            int max = 3;
            if (iWs == 1) max = 7;
            for (int i = 1; i < max; i++) slDoc.AutoFitColumn(i);
         }
         // Slope sheets hold codes 0 to 10 in columns 1 to 11. Codes 2 and 7 are written as the
         // text "True" or "False", which the import reads back case-insensitively.
         for (int iWs = 0; iWs < 2; iWs++)
         {
            if (iWs == 0)
            {
               slDoc.SelectWorksheet(wsScarpSx);
               group = scarpSXGroup;
            }
            else if (iWs == 1)
            {
               slDoc.SelectWorksheet(wsScarpDx);
               group = scarpDXGroup;
            }
            slDoc.SetCellValue(1, 1, diz.TrMsg("Progressiva [m]"));
            slDoc.SetCellValue(1, 2, diz.TrMsg("Pend. STERRO [%]"));
            slDoc.SetCellValue(1, 3, diz.TrMsg("Usa Banche STERRO (True/False)"));
            slDoc.SetCellValue(1, 4, diz.TrMsg("L Banca STERRO [m]"));
            slDoc.SetCellValue(1, 5, diz.TrMsg("H Banca STERRO [m]"));
            slDoc.SetCellValue(1, 6, diz.TrMsg("P Banca STERRO [%]"));
            slDoc.SetCellValue(1, 7, diz.TrMsg("Pend. RIPORTO [%]"));
            slDoc.SetCellValue(1, 8, diz.TrMsg("Usa Banche RIPORTO (True/False)"));
            slDoc.SetCellValue(1, 9, diz.TrMsg("L Banca RIPORTO [m]"));
            slDoc.SetCellValue(1, 10, diz.TrMsg("H Banca RIPORTO [m]"));
            slDoc.SetCellValue(1, 11, diz.TrMsg("P Banca RIPORTO [%]"));
            int rWs = 2;
            foreach (IGroupMember member in group)
            {
               for (int iDt = 0; iDt < 11; iDt++)
               {
                  DatoMgd dSc = new DatoMgd();
                  member.getDato(iDt, dSc);
                  if (iDt == 2 || iDt == 7)
                  {
                     var vBool = "False";
                     if (dSc.booleano) vBool = "True";
                     slDoc.SetCellValue(rWs, iDt + 1, vBool);
                     slDoc.SetCellStyle(rWs, iDt + 1, tStyle);
                  }
                  else
                  {
                     slDoc.SetCellValueNumeric(rWs, iDt + 1, dSc.reale.ToString(decM, ci));
                     slDoc.SetCellStyle(rWs, iDt + 1, nStyle);
                  }
               }
               slDoc.SetRowStyle(rWs, tStyle);
               rWs++;
            }
            // The header style is applied after the data rows, together with the column autofit.
            for (int i = 1; i < 12; i++)
            {
               slDoc.SetCellStyle(1, i, hStyle);
               slDoc.AutoFitColumn(i);
            }
         }
         //Variabili personalizzate
         if (varCustom != null && tv_prop.SelectedNode == nodeVariabili)
         {
            varCustom.SalvaFileVariabili();
            varCustom.SalvaContainers();
         }
         // Each grid row whose first cell is a string becomes a sheet named "VAR_" plus that name.
         // The row's Tag carries the variable's group, and without one only the header is written.
         VariabiliCustomCtrl varExport = new VariabiliCustomCtrl(tracciato, COMMAND_CONTEXT.PROGETTO_3D);
         varExport.CaricaFileVariabili();
         varExport.caricaContainers();
         DataGridView dgv = varExport.GetDataGridVariabili();
         for (int r = 0; r < dgv.RowCount; r++)
         {
            if (dgv[0, r].Value is string varName)
            {
               slDoc.AddWorksheet(wsVar + varName);
               slDoc.SelectWorksheet(wsVar + varName);
               IGroup varGroup = dgv.Rows[r].Tag as IGroup;
               slDoc.SetCellValue(1, 1, diz.TrMsg("Progressiva [m]"));
               slDoc.SetCellStyle(1, 1, hStyle);
               slDoc.SetCellValue(1, 2, diz.TrMsg("Valore"));
               slDoc.SetCellStyle(1, 2, hStyle);
               if (varGroup != null)
               {
                  int rWs = 2;
                  foreach (IGroupMember member in varGroup)
                  {
                     DatoMgd dVar = new DatoMgd();
                     member.getDato(0, dVar);
                     slDoc.SetCellValueNumeric(rWs, 1, dVar.reale.ToString(decM, ci));
                     slDoc.SetCellStyle(rWs, 1, nStyle);
                     dVar = new DatoMgd();
                     member.getDato(1, dVar);
                     slDoc.SetCellValueNumeric(rWs, 2, dVar.reale.ToString(decM, ci));
                     slDoc.SetCellStyle(rWs, 2, nStyle);
                     rWs++;
                  }
               }
               slDoc.AutoFitColumn(1);
               slDoc.AutoFitColumn(2);
            }
         }
         //Oggetti 3D
         for (int iObj = 0; iObj < obj3dMan.Obj3dElements.Count; iObj++)
         {
            Obj3DData o3d = obj3dMan.Obj3dElements[iObj];
            slDoc.AddWorksheet(wsObjPt + iObj.ToString());
            slDoc.SelectWorksheet(wsObjPt + iObj.ToString());
            slDoc.SetCellValue(1, 1, diz.TrMsg("Nome oggetto"));
            slDoc.SetCellValue(2, 1, diz.TrMsg("Percorso"));
            slDoc.SetCellValue(3, 1, diz.TrMsg("Riferimento"));
            slDoc.SetCellValue(4, 1, diz.TrMsg("Nome vertice"));
            for (int r = 1; r <= 4; r++)
            {
               slDoc.SetCellStyle(r, 1, hStyle);
               slDoc.SetCellStyle(r, 2, tStyle);
            }
            slDoc.SetCellValue(1, 2, o3d.Nome_blocco);
            slDoc.SetCellValue(2, 2, o3d.Path_blocco);
            var rifVal = o3d.Riferimento == 0 ? diz.TrMsg("Tracciato") : diz.TrMsg("Polilinea 3D");
            slDoc.SetCellValue(3, 2, rifVal);
            slDoc.SetCellValue(4, 2, o3d.Nome_punto);

            slDoc.SetCellValue(6, 1, diz.TrMsg("Progressiva [m]"));
            slDoc.SetCellValue(6, 2, diz.TrMsg("Rotazione [°]"));
            slDoc.SetCellValue(6, 3, diz.TrMsg("Offset XY [m]"));
            slDoc.SetCellValue(6, 4, diz.TrMsg("Offset Z/Quota [m]"));
            slDoc.SetCellStyle(6, 1, hStyle);
            slDoc.SetCellStyle(6, 2, hStyle);
            slDoc.SetCellStyle(6, 3, hStyle);
            slDoc.SetCellStyle(6, 4, hStyle);

            int rWs = 7;
            foreach (var dd in o3d.distributionData)
            {
               slDoc.SetCellValueNumeric(rWs, 1, dd.Progressiva.ToString(decmasc, ci));
               slDoc.SetCellStyle(rWs, 1, nStyle);
               // Double.CompareTo treats NaN as equal to NaN, so a NaN rotation becomes an empty
               // cell.
               string vRot = dd.Rotazione.CompareTo(double.NaN) == 0 ? "" : dd.Rotazione.ToString(decmasc, ci);
               slDoc.SetCellValueNumeric(rWs, 2, vRot);
               slDoc.SetCellStyle(rWs, 2, nStyle);
               slDoc.SetCellValueNumeric(rWs, 3, dd.OffsetXY.ToString(decmasc, ci));
               slDoc.SetCellStyle(rWs, 3, nStyle);
               slDoc.SetCellValueNumeric(rWs, 4, dd.OffsetZ.ToString(decmasc, ci));
               slDoc.SetCellStyle(rWs, 4, nStyle);
               rWs++;
            }
            for (int i = 1; i <= 4; i++) slDoc.AutoFitColumn(i);
         }
         // Makes the central-section sheet the active one when the saved workbook is opened.
         slDoc.SelectWorksheet(wsSezCen);
         slDoc.SaveAs(file);
         if (MessageBox.Show(null, diz.TrMsg("File esportato!\nVuoi aprirlo?"), "CIVIL Design", MessageBoxButtons.YesNo) == DialogResult.Yes)
         {
            try
            {
               // UseShellExecute opens the workbook with whatever application the system
               // associates with .xlsx.
               Process.Start(new ProcessStartInfo(file) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
               MessageBox.Show(null, ex.Message, "CIVIL Design");
            }
         }
      }
      //SelProgVarCustom
      private void SelProgVarCustom(out double prog)
      {
         // Callback handed to the custom-variable control. It enables and focuses the CAD window
         // and hides the dialog while the user picks a point. If the pick returns 0 or less, prog
         // stays 0; otherwise it is the point's chainage on the alignment.
         prog = 0;
         _EnableMainWindow(true);
         _SetActiveMainWindow();
         this.Visible = false;
         _SetFocusMainWindow();
         Point3DMgd p3d = null;
         if (CADFactory.GetGeneralUtils().GetPoint(null, diz.TrMsg("\nSelezionare un punto..."), out p3d) > 0)
         {
            double valprog = 0;
            tracciato.getDatiSuPunto(p3d, ref valprog);
            prog = valprog;
         }
         this.Visible = true;
         // Hides nothing further but disables the CAD window again so input returns to the dialog.
         _EnableMainWindow(false);
      }
      //Form3Dsa_FormClosing
      private void Form3Dsa_FormClosing(object sender, FormClosingEventArgs e)
      {
         // Only OK and Yes ("Salva ed Esci") validate and commit; Cancel or the close box discards
         // the copies. Setting e.Cancel keeps the dialog open for correction.
         if (this.DialogResult == DialogResult.OK || this.DialogResult == DialogResult.Yes)
         {
            DatoMgd d = new DatoMgd();
            // Code 7 decides whether the marginal-element groups must end with a final chainage
            // row.
            cd3dsa.getDato(7, d);
            bool flagElMarg = d.booleano;
            // The first member. Null means the group has no rows, and a
            // missing next member means there is only one row, so there is no final chainage.
            IGroupMember member = scGroup.Cast<IGroupMember>().FirstOrDefault();
            if (member == null)
            {
               MessageBox.Show(null, diz.TrMsg("Sezione centrale mancante!"), "CIVIL Design");
               e.Cancel = true;
               return;
            }
            if (member.getNext() == null)
            {
               MessageBox.Show(null, diz.TrMsg("Sezione centrale: manca la progressiva finale!"), "CIVIL Design");
               e.Cancel = true;
               return;
            }
            // Codes 7 and 8 of each central row are kept as a pair: when one is empty, the other
            // is cleared. stName records the name before clearing, so a name whose partner was
            // empty still takes part in the duplicate check.
            var stName = new List<string>();
            var banName = new List<string>();
            foreach (IGroupMember mb in scGroup)
            {
               DatoMgd dd = new DatoMgd();
               mb.getDato(7, dd);
               stName.Add(dd.stringa);
               DatoMgd dd2 = new DatoMgd();
               mb.getDato(8, dd2);
               banName.Add(dd2.stringa);
               if (dd.stringa == "" && dd2.stringa != "")
               {
                  dd2.stringa = "";
                  mb.setDato(dd2);
               }
               else if (dd.stringa != "" && dd2.stringa == "")
               {
                  dd.stringa = "";
                  mb.setDato(dd);
               }
            }
            // Compares every non-empty name with every other, e.g. ["A", "", "A"] matches at i =
            // 0, j = 2 and cancels the close.
            for (int i = 0; i < stName.Count; i++)
            {
               if (stName[i] == "") continue;
               for (int j = 0; j < stName.Count; j++)
               {
                  if (j == i) continue;
                  if (stName[j] == stName[i])
                  {
                     MessageBox.Show(null, diz.TrMsg("Nomi degli spazi duplicati!\nModificare i nomi."), "CIVIL Design");
                     e.Cancel = true;
                     return;
                  }
               }
            }
            // An empty marginal-element group passes. A single row fails only when the code-7 flag
            // is set.
            member = emSXGroup.Cast<IGroupMember>().FirstOrDefault();
            if (member != null && member.getNext() == null && flagElMarg)
            {
               MessageBox.Show(null, diz.TrMsg("El. marginale SX: manca la progressiva finale!"), "CIVIL Design");
               e.Cancel = true;
               return;
            }
            member = emDXGroup.Cast<IGroupMember>().FirstOrDefault();
            if (member != null && member.getNext() == null && flagElMarg)
            {
               MessageBox.Show(null, diz.TrMsg("El. marginale DX: manca la progressiva finale!"), "CIVIL Design");
               e.Cancel = true;
               return;
            }
            // After validation, the style list is built from the copies, and all five copies
            // replace the alignment's groups.
            listaSAU = SAU_Manager.OrdinaListaSAU(cd3dsa, emSXGroup, scGroup, emDXGroup);
            tracciato.setContainer(scarpSXGroup);
            tracciato.setContainer(emSXGroup);
            tracciato.setContainer(scGroup);
            tracciato.setContainer(emDXGroup);
            tracciato.setContainer(scarpDXGroup);

            // Only OK writes each style into cd3dsa: block names under codes 20 and 22 and
            // superelevations under 19 and 21, each set just before AggiungiStileScriviSAU for
            // that style. Yes skips this step.
            if (this.DialogResult == DialogResult.OK)
            {
               listaSAU.ForEach(t =>
               {
                  DatoMgd d2 = new DatoMgd(20);
                  d2.stringa = t.IA_Blocco_SX;
                  cd3dsa.setDato(d2);
                  d2 = new DatoMgd(22);
                  d2.stringa = t.IA_Blocco_DX;
                  cd3dsa.setDato(d2);
                  d2 = new DatoMgd(19);
                  d2.reale = t.IA_Supelev_SX;
                  cd3dsa.setDato(d2);
                  d2 = new DatoMgd(21);
                  d2.reale = t.IA_Supelev_DX;
                  cd3dsa.setDato(d2);

                  cd3dsa.AggiungiStileScriviSAU(t.Stile, t.ProgI, t.ProgF, t.NomeEM_SX, t.PathEM_SX, t.NomeSC, t.PathSC, t.NomeEM_DX, t.PathEM_DX);
               });
            }
            // The 3D-object data is written for both OK and Yes.
            obj3dMan.WriteData();
         }
      }
      //UpdateSezAut
      public void UpdateSezAut()
      {
         // Rebuilds the style list from the current groups, adds each style to cd3dsa, runs the 3D
         // section computation and then deletes the SAU temporary files. Codes 19 to 22 are not
         // set here.
         listaSAU = SAU_Manager.OrdinaListaSAU(cd3dsa, emSXGroup, scGroup, emDXGroup);
         listaSAU.ForEach(t =>
         {
            cd3dsa.AggiungiStileScriviSAU(t.Stile, t.ProgI, t.ProgF, t.NomeEM_SX, t.PathEM_SX, t.NomeSC, t.PathSC, t.NomeEM_DX, t.PathEM_DX);
         });
         cd3dsa.Perform3DSezAut();
         SAU_Manager.EliminaTempFileSAU();
      }
      //B_LoadBlock_Click
      private void B_LoadBlock_Click(object sender, EventArgs e)
      {
         OpenFileDialog fileDialog = new OpenFileDialog();
         fileDialog.Title = diz.TrMsg("Scegli blocco CD-T di sezione tipo");
         fileDialog.Filter = "DWG file (*.dwg)|*.dwg";
         fileDialog.RestoreDirectory = true;
         fileDialog.InitialDirectory = secTemplateDir;
         if (fileDialog.ShowDialog() == DialogResult.OK)
         {
            string file = fileDialog.FileName;
            // The block's file name must start with "CD-T", compared in upper case, so
            // "cd-t_road.dwg" is accepted.
            if (!Path.GetFileNameWithoutExtension(file).ToUpper().StartsWith("CD-T"))
            {
               MessageBox.Show(null, diz.TrMsg("Il nome del blocco deve cominciare con il prefisso \"CD-T\""), "CIVIL Design");
               return;
            }
            // A return of 0 means the file could not be loaded, and -1 means the section is
            // already listed; both stop without refreshing.
            int ret = cd3dsa.AggiornaListaBlocchi(file);
            if (ret == 0)
            {
               MessageBox.Show(null, diz.TrMsg("Problemi nel caricamento del file!"), "CIVIL Design");
               return;
            }
            else if (ret == -1)
            {
               MessageBox.Show(null, diz.TrMsg("Sezione già presente in elenco!"), "CIVIL Design");
               return;
            }
            // Refreshes the dictionary panel that matches the visible tab and all three section
            // grids, then sets their column widths again.
            if (tabDati.SelectedTab == tp_sc)
               dictSezCentrale.aggiorna();
            else if (tabDati.SelectedTab == tp_em_sx || tabDati.SelectedTab == tp_em_dx)
               dictElMarginali.aggiorna();
            gc_sc.aggiorna();
            gc_emSX.aggiorna();
            gc_emDX.aggiorna();
            SetDataGridWidth(gc_sc.DataGridView1);
            SetDataGridWidth(gc_emSX.DataGridView1);
            SetDataGridWidth(gc_emDX.DataGridView1);
         }
      }
      //GridControlRecordChanged
      private void GridControlRecordChanged(object sender, DatiTableEventArgs e)
      {
         // Handler for all five groups. Code 0 is the chainage in each of them, while the code 1
         // and 2 branches do something only during a bulk change, which only the central grid
         // starts.
         if (isRecordChanged) return;
         isRecordChanged = true;
         int tipo = e.Dato.tipo;
         switch (tipo)
         {
            case 0:
               {
                  double prog = e.Dato.reale;
                  // Clamps chainage into the alignment range, e.g. with progI 0 and progF 1500,
                  // entering 1620 stores 1500 and entering -5 stores 0.
                  if (prog < progI)
                  {
                     e.Dato.reale = progI;
                  }
                  else if (prog > progF)
                  {
                     e.Dato.reale = progF;
                  }
                  (e.Record as IDatiComplex).setDato(e.Dato);
               }
               break;
            case 1:
               // During a paste, section names that cd3dsa does not know are collected for the
               // report shown by GridControlEndChange.
               if (massiveWork)
               {
                  string sectName = e.Dato.stringa;
                  if (!cd3dsa.ExistBlockName(sectName)) invalidPastedBlocks.Add(sectName);
               }
               break;
            case 2:
               // During a paste, code 2 (the block path read by AggiornaBlocchiConPercorso) is
               // cleared on each changed row.
               if (massiveWork)
               {
                  e.Dato.stringa = "";
                  (e.Record as IDatiComplex).setDato(e.Dato);
               }
               break;
            default: break;
         }
         isRecordChanged = false;
      }
      //GridControlInitChange
      private void GridControlInitChange(object sender, DatiTableEventArgs e)
      {
         // Starts a bulk session only for changes that are not a row add, a row delete or a
         // content delete, clearing the previous list of bad names.
         if (massiveWork) return;
         if (!gc_sc.NewRowAdding && !gc_sc.DeletingRow && !gc_sc.DeletingContent)
         {
            invalidPastedBlocks.Clear();
            massiveWork = true;
         }
      }
      //GridControlEndChange
      private void GridControlEndChange(object sender, DatiTableEventArgs e)
      {
         // Shows all unknown block names from the session in one dialog, then ends the session.
         if (massiveWork)
         {
            if (invalidPastedBlocks.Count > 0)
            {
               FormViewErrors fViewErr = new FormViewErrors(diz, FormViewErrors.TIPO_ERRORE.AFTER_PASTE);
               fViewErr.ErrorsPaste = invalidPastedBlocks;
               fViewErr.ShowDialog();
            }
            massiveWork = false;
         }
      }
      //DictionaryControlButtonClick
      private void DictionaryControlButtonClick(object sender, DatiDictionaryEventArgs e)
      {
         int tipo = e.Dato.tipo;
         switch (tipo)
         {
            // Code 18 switches the central grid between column layouts 5 and 0, rebinding the same
            // group and then resetting its widths.
            case 18:
               if (e.Dato.booleano)
               {
                  gc_sc.setDatiTable(scGroup, 5);
                  gc_sc.aggiorna();
                  SetDataGridWidth(gc_sc.DataGridView1);
               }
               else
               {
                  gc_sc.setDatiTable(scGroup, 0);
                  gc_sc.aggiorna();
                  SetDataGridWidth(gc_sc.DataGridView1);
               }
               break;
            case 13:
               // Code 13 fetches the slope layer list. The dialog is placed over the settings
               // group box and edits dLay, which is written back to cd3dsa only on OK.
               CADDatoArrayMgd dLay = new CADDatoArrayMgd();
               cd3dsa.GetListaLayerScarpate(dLay);
               if (dLay.GetCount() > 0)
               {
                  var fLay = new FormLayScarpate(dLay);
                  var pos = gb_data.Location;
                  fLay.StartPosition = FormStartPosition.Manual;
                  fLay.Location = gb_data.PointToScreen(pos);
                  if (fLay.ShowDialog() == DialogResult.OK)
                     cd3dsa.SetListaLayerScarpate(dLay);
               }
               break;
            default:
               break;
         }
      }
      //GridControlButtonClick
      private void GridControlButtonClick(object sender, DatiTableEventArgs e)
      {
         // A button on a row with no record is ignored.
         if (e.Record == null) return;
         int tipo = e.Dato.tipo;
         switch (tipo)
         {
            // The chainage button picks a point in the CAD window the same way SelProgVarCustom
            // does. If the pick is cancelled, the cell value is left unchanged.
            case 0:
               _EnableMainWindow(true);
               _SetActiveMainWindow();
               this.Visible = false;
               _SetFocusMainWindow();
               Point3DMgd p3d = null;
               if (CADFactory.GetGeneralUtils().GetPoint(null, diz.TrMsg("\nSelezionare un punto..."), out p3d) > 0)
               {
                  double valprog = 0;
                  tracciato.getDatiSuPunto(p3d, ref valprog);
                  e.Dato.reale = valprog;
               }
               this.Visible = true;
               _EnableMainWindow(false);
               break;
            default: break;
         }
      }
      //Form3Dsa_SizeChanged
      private void Form3Dsa_SizeChanged(object sender, EventArgs e)
      {
         // Splits the tab strip evenly across the tabs using integer division, e.g. 834 / 5 gives
         // 166-pixel tabs.
         tabDati.ItemSize = new Size(tabDati.Width / tabDati.TabCount, 0);
      }
      //TabDati_DrawItem
      private void TabDati_DrawItem(object sender, DrawItemEventArgs e)
      {
         // Colours tab titles by index: slopes (0 and 4) dark green, marginal elements (1 and 3)
         // orange, and the central section blue. Each title is centred and framed in a dark grey
         // rectangle.
         Brush cBrush = Brushes.Black;
         if (e.Index == 0 || e.Index == 4) cBrush = Brushes.DarkGreen;
         else if (e.Index == 1 || e.Index == 3) cBrush = Brushes.Orange;
         else cBrush = Brushes.Blue;
         SizeF sf = e.Graphics.MeasureString(tabDati.TabPages[e.Index].Text, e.Font);
         e.Graphics.DrawString(tabDati.TabPages[e.Index].Text, e.Font, cBrush, e.Bounds.Left + (e.Bounds.Width - sf.Width) / 2, e.Bounds.Top + (e.Bounds.Height - sf.Height) / 2 + 1);
         Rectangle rt = e.Bounds;
         rt.Offset(0, 1);
         rt.Inflate(0, -1);
         e.Graphics.DrawRectangle(Pens.DarkGray, rt);
         e.DrawFocusRectangle();
      }
      //Tv_prop_AfterSelect
      private void Tv_prop_AfterSelect(object sender, TreeViewEventArgs e)
      {
         // Both panels are cleared on every selection, and then the chosen node's controls are
         // added again. The bottom panel shows the section tabs for every node except the 3D
         // objects.
         this.gb_data.Controls.Clear();
         this.sc_data.Panel2.Controls.Clear();
         this.sc_prop.Panel2Collapsed = false;
         b_LoadBlock.Visible = true;
         if (e.Node == nodeDisegno)
         {
            gb_data.Controls.Add(this.dictDisegno);
            this.gb_data.Text = diz.TrMsg("Impostazioni disegno");
            sc_data.Panel2.Controls.Add(this.tabDati);
         }
         else if (e.Node == nodeSezCentrale)
         {
            gb_data.Controls.Add(this.dictSezCentrale);
            this.gb_data.Text = diz.TrMsg("Impostazioni sezione centrale");
            sc_data.Panel2.Controls.Add(this.tabDati);
         }
         else if (e.Node == nodeElMarginali)
         {
            gb_data.Controls.Add(this.dictElMarginali);
            this.gb_data.Text = diz.TrMsg("Impostazioni elementi marginali");
            sc_data.Panel2.Controls.Add(this.tabDati);
         }
         else if (e.Node == nodeScarpate)
         {
            gb_data.Controls.Add(this.dictScarpate);
            this.gb_data.Text = diz.TrMsg("Impostazioni sarpate");
            sc_data.Panel2.Controls.Add(this.tabDati);
         }
         else if (e.Node == nodeVariabili)
         {
            // A new variable control is created on each visit, so it reloads what BeforeSelect
            // saved when the panel was last left.
            varCustom = new VariabiliCustomCtrl(tracciato, COMMAND_CONTEXT.PROGETTO_3D);
            varCustom.Dock = DockStyle.Fill;
            varCustom.SelezioneProgCallBack = SelProgVarCustom;
            gb_data.Controls.Add(this.varCustom);
            this.gb_data.Text = diz.TrMsg("Variabili personalizzate");
            sc_data.Panel2.Controls.Add(this.tabDati);
         }
         else if (e.Node == node3dobj)
         {
            // Code 1 gives the 3D-object search distance. A new UC_3DObj supplies its tree for the
            // group box and itself for the bottom panel.
            DatoMgd du = new DatoMgd();
            cd3dsa.getDato(1, du);
            obj3dMan.SearchDist = du.reale;
            UC_3DObj uc3D = new UC_3DObj(diz, obj3dMan, progI, progF);
            TreeView tv = uc3D.GetTvDWG();
            gb_data.Controls.Add(tv);
            gb_data.Text = diz.TrMsg("Oggetti 3D puntuali");
            // If reading the point objects fails, the method returns with the bottom panel empty.
            if (uc3D.ReadPointObjects() == 0)
            {
               MessageBox.Show(null, diz.TrMsg("Errore nella lettura degli oggetti 3D!"), "CIVIL Design");
               return;
            }
            sc_data.Panel2.Controls.Add(uc3D);
            uc3D.Dock = DockStyle.Fill;
            uc3D.InitControls();
            b_LoadBlock.Visible = false;
         }
         else
         {
            // Alignment info nodes and the group nodes are not editable. Selecting one redirects
            // to the drawing node, which raises this handler again.
            tv_prop.SelectedNode = nodeDisegno;
            gb_data.Text = "";
         }
      }
      //Tv_prop_BeforeSelect
      private void Tv_prop_BeforeSelect(object sender, TreeViewCancelEventArgs e)
      {
         if (e.Node != nodeVariabili && varCustom != null && tv_prop.SelectedNode == nodeVariabili)
         {
            varCustom.SalvaFileVariabili();
            varCustom.SalvaContainers();
         }
      }
      //Init
      private void Init()
      {
         // Runs from the constructor after every panel control and group exists, because selecting
         // nodeDisegno below fires AfterSelect, which uses them.
         Size = new System.Drawing.Size(900, 630);
         sc_data.SplitterDistance = 185;
         root = tv_prop.Nodes.Add("tracciato", diz.TrMsg("TRACCIATO"));
         root.ForeColor = Color.Blue;
         // Info nodes show the alignment name and chainage range in italics, formatted with
         // decmasc and en-US, e.g. "Prog. iniziale = 0.000".
         root.Nodes.Add("nome", diz.TrMsg("Nome = ") + nomeTracciato).NodeFont = new Font(tv_prop.Font, FontStyle.Italic);
         root.Nodes.Add("progI", diz.TrMsg("Prog. iniziale = ") + progI.ToString(decmasc, ci)).NodeFont = new Font(tv_prop.Font, FontStyle.Italic);
         root.Nodes.Add("progF", diz.TrMsg("Prog. finale   = ") + progF.ToString(decmasc, ci)).NodeFont = new Font(tv_prop.Font, FontStyle.Italic);
         nodeSettings = root.Nodes.Add("root", diz.TrMsg("Progetto 2D/3D"));
         nodeSettings.ForeColor = Color.Red;
         nodeDisegno = nodeSettings.Nodes.Add("disegno", diz.TrMsg("Impostazioni Disegno"));
         nodeSezCentrale = nodeSettings.Nodes.Add("sezcentrale", diz.TrMsg("Sezione centrale"));
         nodeElMarginali = nodeSettings.Nodes.Add("elmarginali", diz.TrMsg("Elementi marginali"));
         nodeScarpate = nodeSettings.Nodes.Add("scarpate", diz.TrMsg("Estensione automatica scarpate"));
         nodeVariabili = nodeSettings.Nodes.Add("variabili", diz.TrMsg("Variabili personalizzate"));
         node3dobj = nodeSettings.Nodes.Add("3dobj", diz.TrMsg("Oggetti 3D puntuali"));
         tv_prop.ExpandAll();
         tv_prop.SelectedNode = nodeDisegno;
         this.gb_data.Text = "";
         // Fixed size mode is needed for the ItemSize width to take effect; SizeChanged recomputes
         // it later.
         tabDati.SizeMode = TabSizeMode.Fixed;
         tabDati.ItemSize = new Size(tabDati.Width / tabDati.TabCount, 0);
         // Image indices follow the ImageList keys set in the designer, from scarpSX.png to
         // scarpDX.png.
         tp_scarpata_sx.ImageIndex = 0;
         tp_em_sx.ImageIndex = 1;
         tp_sc.ImageIndex = 2;
         tp_em_dx.ImageIndex = 3;
         tp_scarpata_dx.ImageIndex = 4;
         tabDati.SelectedTab = tp_sc;
         SetDataGridWidth(gc_sc.DataGridView1);
         SetDataGridWidth(gc_emSX.DataGridView1);
         SetDataGridWidth(gc_emDX.DataGridView1);
         SetDataGridWidth(gc_scarpSX.DataGridView1);
         SetDataGridWidth(gc_scarpDX.DataGridView1);
         string csTip = "";
         // Tooltip for column 3 of the central grid. Alignment type 2 gets the category list
         // starting with ROADSEGMENT, and any other type the list starting with
         // PLAINTRACKSUPERSTRUCTURE.
         if (tracciato.getTipoTracciato() == 2)
         {
            csTip = "ROADSEGMENT: tratto stradale\n";
            csTip += "ROUNDABOUT: intersezione a rotatoria\n";
            csTip += "INTERSECTION: intersezione a raso\n";
            csTip += "BICYCLECROSSING: attraversamento ciclabile\n";
            csTip += "PEDESTRIAN_CROSSING: attraversamento pedonale\n";
            csTip += "RAILWAYCROSSING: passaggio a livello\n";
            csTip += "TOLLPLAZA: casello/barriera a pedaggio\n";
            csTip += "JUNCTION: parte generica di giunzione fra segmenti\n";
            csTip += "SEGMENT: parte generica lineare\n";
            csTip += "TERMINAL: parte terminale di una infrastruttura";
         }
         else
         {
            csTip += "PLAINTRACKSUPERSTRUCTURE: sovrastruttura del binario\n";
            csTip += "TURNOUTSUPERSTRUCTURE: sovrastruttura dello scambio\n";
            csTip += "DILATATIONSUPERSTRUCTURE: sovrastruttura di dilatazione\n";
            csTip += "TRACKSTRUCTUREPART: sovrastruttura generica\n";
            csTip += "LEVELCROSSING: attraversamento a livello\n";
            csTip += "JUNCTION: parte generica di giunzione fra segmenti\n";
            csTip += "SEGMENT: parte generica lineare\n";
            csTip += "TERMINAL: parte terminale di una infrastruttura";
         }
         gc_sc.DataGridView1.Columns[3].HeaderCell.ToolTipText = csTip;
      }
      //AggiornaBlocchiConPercorso
      private void AggiornaBlocchiConPercorso(IGroup gr)
      {
         // Code 2 holds a block's file path. Each non-empty path is loaded into cd3dsa's block
         // list, and the return value is ignored, so an already listed block does no harm.
         foreach (IGroupMember member in gr)
         {
            DatoMgd dpath = new DatoMgd();
            member.getDato(2, dpath);
            string path = dpath.stringa;
            if (path != "") cd3dsa.AggiornaListaBlocchi(path);
         }
      }
      //SetDataGridWidth
      private void SetDataGridWidth(DataGridView dgv)
      {
         dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
         dgv.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
         // The three section grids are sized by column count. With 4 columns, the third takes
         // tabDati.Width - 450, e.g. 834 gives 384.
         if (dgv == gc_sc.DataGridView1 || dgv == gc_emSX.DataGridView1 || dgv == gc_emDX.DataGridView1)
         {
            if (dgv.ColumnCount == 4)
            {
               dgv.Columns[0].Width = 100;
               dgv.Columns[1].Width = 300;
               dgv.Columns[2].Width = tabDati.Width - 450;
            }
            // With 6 columns, the fifth takes tabDati.Width - 780, e.g. 834 gives 54.
            if (dgv.ColumnCount == 6)
            {
               dgv.Columns[0].Width = 100;
               dgv.Columns[1].Width = 250;
               dgv.Columns[2].Width = 180;
               dgv.Columns[3].Width = 200;
               dgv.Columns[4].Width = tabDati.Width - 780;
            }
            else if (dgv.ColumnCount == 10)
            {
               for (int i = 0; i < 10; i++) dgv.Columns[i].Width = 150;
               if (tabDati.Width > 1400)
               {
                  dgv.Columns[9].Width = tabDati.Width - 1400;
               }
            }
         }
         else
         {
            // Slope grids get 100 for the chainage column and 71 for each other column, e.g. 100 +
            // 10 × 71 = 810 for eleven columns.
            int iC = 0;
            foreach (DataGridViewColumn col in dgv.Columns)
            {
               if (iC == 0) col.Width = 100; else col.Width = 71;
               iC++;
            }
         }
      }
      /// <summary>
      /// user32 wrappers used only by the point-pick paths. Each acts on the CAD main window handle
      /// taken in the constructor.
      /// </summary>
      [DllImport("user32.dll")]
      static extern IntPtr SetActiveWindow(nint hwnd);
      private void _SetActiveMainWindow()
      {
         SetActiveWindow(_CADWindowHandle);
      }
      [DllImport("user32.dll")]
      public static extern bool EnableWindow(nint HWnd, bool Enabled);
      /// <summary>
      /// Enabling lets the user click in the CAD window during a pick, and disabling afterwards
      /// sends input back to the dialog.
      /// </summary>
      private void _EnableMainWindow(bool enable)
      {
         EnableWindow(_CADWindowHandle, enable);
      }
      [DllImport("user32.dll")]
      static extern IntPtr SetFocus(nint hwnd);
      private void _SetFocusMainWindow()
      {
         SetFocus(_CADWindowHandle);
      }
      //Dispose
      protected override void Dispose(bool disposing)
      {
         // components holds the designer ImageList; the form's other controls are disposed by
         // base.Dispose as children.
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
      //InitializeComponent
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form3Dsa));
         this.sc_main = new System.Windows.Forms.SplitContainer();
         this.sc_data = new System.Windows.Forms.SplitContainer();
         this.sc_prop = new System.Windows.Forms.SplitContainer();
         this.tv_prop = new System.Windows.Forms.TreeView();
         this.gb_data = new System.Windows.Forms.GroupBox();
         this.tabDati = new System.Windows.Forms.TabControl();
         this.tp_scarpata_sx = new System.Windows.Forms.TabPage();
         this.tp_em_sx = new System.Windows.Forms.TabPage();
         this.tp_sc = new System.Windows.Forms.TabPage();
         this.tp_em_dx = new System.Windows.Forms.TabPage();
         this.tp_scarpata_dx = new System.Windows.Forms.TabPage();
         this.imageTabDati = new System.Windows.Forms.ImageList(this.components);
         this.b_LoadBlock = new System.Windows.Forms.Button();
         this.b_impExcel = new System.Windows.Forms.Button();
         this.b_expExcel = new System.Windows.Forms.Button();
         this.b_save = new System.Windows.Forms.Button();
         this.b_OK = new System.Windows.Forms.Button();
         this.b_cancel = new System.Windows.Forms.Button();
         ((System.ComponentModel.ISupportInitialize)(this.sc_main)).BeginInit();
         this.sc_main.Panel1.SuspendLayout();
         this.sc_main.Panel2.SuspendLayout();
         this.sc_main.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.sc_data)).BeginInit();
         this.sc_data.Panel1.SuspendLayout();
         this.sc_data.Panel2.SuspendLayout();
         this.sc_data.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.sc_prop)).BeginInit();
         this.sc_prop.Panel1.SuspendLayout();
         this.sc_prop.Panel2.SuspendLayout();
         this.sc_prop.SuspendLayout();
         this.tabDati.SuspendLayout();
         this.SuspendLayout();
         // 
         // sc_main
         // 
         this.sc_main.Dock = System.Windows.Forms.DockStyle.Fill;
         this.sc_main.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
         this.sc_main.IsSplitterFixed = true;
         this.sc_main.Location = new System.Drawing.Point(0, 0);
         this.sc_main.Name = "sc_main";
         this.sc_main.Orientation = System.Windows.Forms.Orientation.Horizontal;
         this.sc_main.Panel1.Controls.Add(this.sc_data);
         this.sc_main.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.sc_main.Panel2.Controls.Add(this.b_LoadBlock);
         this.sc_main.Panel2.Controls.Add(this.b_impExcel);
         this.sc_main.Panel2.Controls.Add(this.b_expExcel);
         this.sc_main.Panel2.Controls.Add(this.b_save);
         this.sc_main.Panel2.Controls.Add(this.b_OK);
         this.sc_main.Panel2.Controls.Add(this.b_cancel);
         this.sc_main.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.sc_main.Panel2MinSize = 40;
         this.sc_main.Size = new System.Drawing.Size(834, 561);
         this.sc_main.SplitterDistance = 517;
         this.sc_main.TabIndex = 0;
         // 
         // sc_data
         // 
         this.sc_data.Dock = System.Windows.Forms.DockStyle.Fill;
         this.sc_data.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
         this.sc_data.Location = new System.Drawing.Point(0, 0);
         this.sc_data.Name = "sc_data";
         this.sc_data.Orientation = System.Windows.Forms.Orientation.Horizontal;
         this.sc_data.Panel1.Controls.Add(this.sc_prop);
         this.sc_data.Panel1.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.sc_data.Panel2.Controls.Add(this.tabDati);
         this.sc_data.Panel2.RightToLeft = System.Windows.Forms.RightToLeft.No;
         this.sc_data.Size = new System.Drawing.Size(834, 517);
         this.sc_data.SplitterDistance = 155;
         this.sc_data.TabIndex = 0;
         // 
         // sc_prop
         // 
         this.sc_prop.Dock = System.Windows.Forms.DockStyle.Fill;
         this.sc_prop.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
         this.sc_prop.IsSplitterFixed = true;
         this.sc_prop.Location = new System.Drawing.Point(0, 0);
         this.sc_prop.Name = "sc_prop";
         this.sc_prop.Panel1.Controls.Add(this.tv_prop);
         this.sc_prop.Panel2.Controls.Add(this.gb_data);
         this.sc_prop.Size = new System.Drawing.Size(834, 155);
         this.sc_prop.SplitterDistance = 300;
         this.sc_prop.TabIndex = 0;
         // 
         // tv_prop
         // 
         this.tv_prop.Dock = System.Windows.Forms.DockStyle.Fill;
         this.tv_prop.HideSelection = false;
         this.tv_prop.Location = new System.Drawing.Point(0, 0);
         this.tv_prop.Name = "tv_prop";
         this.tv_prop.Size = new System.Drawing.Size(300, 155);
         this.tv_prop.TabIndex = 0;
         // 
         // gb_data
         // 
         this.gb_data.Dock = System.Windows.Forms.DockStyle.Fill;
         this.gb_data.Location = new System.Drawing.Point(0, 0);
         this.gb_data.Name = "gb_data";
         this.gb_data.Size = new System.Drawing.Size(530, 155);
         this.gb_data.TabIndex = 0;
         this.gb_data.TabStop = false;
         this.gb_data.Text = "groupBox1";
         // 
         // tabDati
         // 
         this.tabDati.Controls.Add(this.tp_scarpata_sx);
         this.tabDati.Controls.Add(this.tp_em_sx);
         this.tabDati.Controls.Add(this.tp_sc);
         this.tabDati.Controls.Add(this.tp_em_dx);
         this.tabDati.Controls.Add(this.tp_scarpata_dx);
         this.tabDati.Dock = System.Windows.Forms.DockStyle.Fill;
         this.tabDati.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.tabDati.ImageList = this.imageTabDati;
         this.tabDati.Location = new System.Drawing.Point(0, 0);
         this.tabDati.Name = "tabDati";
         this.tabDati.SelectedIndex = 0;
         this.tabDati.Size = new System.Drawing.Size(834, 358);
         this.tabDati.TabIndex = 0;
         // 
         // tp_scarpata_sx
         // 
         this.tp_scarpata_sx.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
         this.tp_scarpata_sx.Location = new System.Drawing.Point(4, 23);
         this.tp_scarpata_sx.Name = "tp_scarpata_sx";
         this.tp_scarpata_sx.Padding = new System.Windows.Forms.Padding(3);
         this.tp_scarpata_sx.Size = new System.Drawing.Size(826, 331);
         this.tp_scarpata_sx.TabIndex = 0;
         this.tp_scarpata_sx.Text = "SCARPATA SINISTRA";
         this.tp_scarpata_sx.UseVisualStyleBackColor = true;
         // 
         // tp_em_sx
         // 
         this.tp_em_sx.Location = new System.Drawing.Point(4, 23);
         this.tp_em_sx.Name = "tp_em_sx";
         this.tp_em_sx.Padding = new System.Windows.Forms.Padding(3);
         this.tp_em_sx.Size = new System.Drawing.Size(826, 331);
         this.tp_em_sx.TabIndex = 1;
         this.tp_em_sx.Text = "EL. MARGINALE SINISTRO";
         this.tp_em_sx.UseVisualStyleBackColor = true;
         // 
         // tp_sc
         // 
         this.tp_sc.Location = new System.Drawing.Point(4, 23);
         this.tp_sc.Name = "tp_sc";
         this.tp_sc.Padding = new System.Windows.Forms.Padding(3);
         this.tp_sc.Size = new System.Drawing.Size(826, 331);
         this.tp_sc.TabIndex = 2;
         this.tp_sc.Text = "SEZIONE CENTRALE";
         this.tp_sc.UseVisualStyleBackColor = true;
         // 
         // tp_em_dx
         // 
         this.tp_em_dx.Location = new System.Drawing.Point(4, 23);
         this.tp_em_dx.Name = "tp_em_dx";
         this.tp_em_dx.Padding = new System.Windows.Forms.Padding(3);
         this.tp_em_dx.Size = new System.Drawing.Size(826, 331);
         this.tp_em_dx.TabIndex = 3;
         this.tp_em_dx.Text = "EL. MARGINALE DESTRO";
         this.tp_em_dx.UseVisualStyleBackColor = true;
         // 
         // tp_scarpata_dx
         // 
         this.tp_scarpata_dx.Location = new System.Drawing.Point(4, 23);
         this.tp_scarpata_dx.Name = "tp_scarpata_dx";
         this.tp_scarpata_dx.Padding = new System.Windows.Forms.Padding(3);
         this.tp_scarpata_dx.Size = new System.Drawing.Size(826, 331);
         this.tp_scarpata_dx.TabIndex = 4;
         this.tp_scarpata_dx.Text = "SCARPATA DESTRA";
         this.tp_scarpata_dx.UseVisualStyleBackColor = true;
         // 
         // imageTabDati
         // 
         this.imageTabDati.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageTabDati.ImageStream")));
         this.imageTabDati.TransparentColor = System.Drawing.Color.Transparent;
         this.imageTabDati.Images.SetKeyName(0, "scarpSX.png");
         this.imageTabDati.Images.SetKeyName(1, "emSX.png");
         this.imageTabDati.Images.SetKeyName(2, "sezCen.png");
         this.imageTabDati.Images.SetKeyName(3, "emDX.png");
         this.imageTabDati.Images.SetKeyName(4, "scarpDX.png");
         // 
         // b_LoadBlock
         // 
         this.b_LoadBlock.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
         this.b_LoadBlock.Image = global::CDProject3D.Properties.Resources.load;
         this.b_LoadBlock.Location = new System.Drawing.Point(4, 9);
         this.b_LoadBlock.Name = "b_LoadBlock";
         this.b_LoadBlock.Size = new System.Drawing.Size(205, 25);
         this.b_LoadBlock.TabIndex = 1;
         this.b_LoadBlock.Text = "Carica blocco Sezione Tipo...";
         this.b_LoadBlock.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.b_LoadBlock.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
         this.b_LoadBlock.UseVisualStyleBackColor = true;
         // 
         // b_impExcel
         // 
         this.b_impExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.b_impExcel.Image = global::CDProject3D.Properties.Resources.excel;
         this.b_impExcel.Location = new System.Drawing.Point(453, 9);
         this.b_impExcel.Name = "b_impExcel";
         this.b_impExcel.Size = new System.Drawing.Size(102, 25);
         this.b_impExcel.TabIndex = 2;
         this.b_impExcel.Text = "Importa";
         this.b_impExcel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.b_impExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
         this.b_impExcel.UseVisualStyleBackColor = true;
         // 
         // b_expExcel
         // 
         this.b_expExcel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.b_expExcel.Image = global::CDProject3D.Properties.Resources.excel;
         this.b_expExcel.Location = new System.Drawing.Point(345, 9);
         this.b_expExcel.Name = "b_expExcel";
         this.b_expExcel.Size = new System.Drawing.Size(102, 25);
         this.b_expExcel.TabIndex = 2;
         this.b_expExcel.Text = "Esporta";
         this.b_expExcel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.b_expExcel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
         this.b_expExcel.UseVisualStyleBackColor = true;
         // 
         // b_save
         // 
         this.b_save.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.b_save.DialogResult = System.Windows.Forms.DialogResult.Yes;
         this.b_save.Image = global::CDProject3D.Properties.Resources.save;
         this.b_save.Location = new System.Drawing.Point(561, 9);
         this.b_save.Name = "b_save";
         this.b_save.Size = new System.Drawing.Size(107, 25);
         this.b_save.TabIndex = 0;
         this.b_save.Text = "Salva ed Esci";
         this.b_save.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.b_save.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
         this.b_save.UseVisualStyleBackColor = true;
         // 
         // b_OK
         // 
         this.b_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.b_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
         this.b_OK.Image = global::CDProject3D.Properties.Resources.ok;
         this.b_OK.Location = new System.Drawing.Point(674, 9);
         this.b_OK.Name = "b_OK";
         this.b_OK.Size = new System.Drawing.Size(75, 25);
         this.b_OK.TabIndex = 0;
         this.b_OK.Text = "OK";
         this.b_OK.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.b_OK.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
         this.b_OK.UseVisualStyleBackColor = true;
         // 
         // b_cancel
         // 
         this.b_cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this.b_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
         this.b_cancel.Image = global::CDProject3D.Properties.Resources.cancel;
         this.b_cancel.Location = new System.Drawing.Point(755, 9);
         this.b_cancel.Name = "b_cancel";
         this.b_cancel.Size = new System.Drawing.Size(75, 25);
         this.b_cancel.TabIndex = 0;
         this.b_cancel.Text = "Annulla";
         this.b_cancel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
         this.b_cancel.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
         this.b_cancel.UseVisualStyleBackColor = true;
         // 
         // Form3Dsa
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size(834, 561);
         this.Controls.Add(this.sc_main);
         this.HelpButton = true;
         this.MaximizeBox = false;
         this.MinimizeBox = false;
         this.MinimumSize = new System.Drawing.Size(800, 600);
         this.Name = "Form3Dsa";
         this.ShowIcon = false;
         this.ShowInTaskbar = false;
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
         this.Text = "Planimetria di progetto controllata\\Modello 3D";
         this.sc_main.Panel1.ResumeLayout(false);
         this.sc_main.Panel2.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.sc_main)).EndInit();
         this.sc_main.ResumeLayout(false);
         this.sc_data.Panel1.ResumeLayout(false);
         this.sc_data.Panel2.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.sc_data)).EndInit();
         this.sc_data.ResumeLayout(false);
         this.sc_prop.Panel1.ResumeLayout(false);
         this.sc_prop.Panel2.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.sc_prop)).EndInit();
         this.sc_prop.ResumeLayout(false);
         this.tabDati.ResumeLayout(false);
         this.ResumeLayout(false);
      }
   }
}
