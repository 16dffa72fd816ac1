/*
 * Shows progress while 3D objects are created in the CAD drawing on a BackgroundWorker. On load
 * the form takes the model's used element groups and starts the worker. DoWork draws each group,
 * then each used culvert, and counts the results in fields. Before each ReportProgress it writes
 * the info1–info3 strings, which ProgressChanged copies onto the labels on the UI thread.
 * RunWorkerCompleted either reports cancellation or an error and closes, or writes a summary and
 * turns the Cancel button into OK.
 */
using Quatania.CADInterfaceMgd;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.CDTranslatorMgd;
using Quatania.ProjectManager;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TALVIVIO
{
	public class FormCreating3DObj : System.Windows.Forms.Form
  {
    private IDizionarioMgd diz;
    private Model3D m3d;
    private Hydraulics hyd;
    /// <summary>
    /// There is one inner list per 3D object; it is filled in the Load handler and read by DoWork.
    /// </summary>
    List<List<Model3DElement>> objs;
    private List<ITracciato> tracciati;

    private string info1 = "";
    private string info2 = "";
    private string info3 = "";

    /// <summary>
    /// DoWork fills these counters, and RunWorkerCompleted reads them only for its summary.
    /// </summary>
    private int numFailed;
    private int numSolid3d;
    private int numMeshes;
    private int numSewer;
    private int numCulvert;

    private System.ComponentModel.Container components = null;

    private System.Windows.Forms.Button b_annulla;
    private System.Windows.Forms.ProgressBar pBar;
    private System.Windows.Forms.Label l_info1;
    private System.ComponentModel.BackgroundWorker m_Worker;
    private System.Windows.Forms.Label l_info2;
    private System.Windows.Forms.Label l_info3;

    public FormCreating3DObj(IDizionarioMgd _diz, Model3D _m3d, Hydraulics _hyd, List<ITracciato> _tracciati)
    {
      InitializeComponent();
      this.diz = _diz;
      this.m3d = _m3d;
      this.hyd = _hyd;
      this.tracciati = _tracciati;

    }

    private void m_Worker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
    {
      string groupNameCAD = "SURFACE";
      CADDatoArrayMgd valore = new CADDatoArrayMgd();
      CDProjectManager.Utils().GetSym("CDBIMS3DMOD", valore);
      // The default group name is replaced only when the CDBIMS3DMOD symbol holds exactly one
      // value.
      if (valore.GetCount() == 1)
        groupNameCAD = valore[0].GetStringa();

      // calcolo l'array di indici caricati per stabilire poi a che
      // percentuale stiamo ad ogni passo del caricamento
      // considero anche il fatto che disegno reti e tombini idraulici
      // dopo gli oggetti dei dxf
      int i = 1, j = objs.Count;
      List<Sewer> sewers = hyd.RetiSewer.Where(t => t.IsUsed).ToList();
      List<Culvert> culverts = hyd.Cultverts.Where(t => t.IsUsed).ToList();
      // The divisor counts the objects, used sewers and used culverts, plus one, so this phase
      // stays below 100%. With 8 objects, 1 sewer and no culverts, j is 10 and the last object
      // reports 80.
      j += sewers.Count + culverts.Count + 1;

      foreach (List<Model3DElement> v3d in objs)
      {
        CADDatoArrayMgd points = m3d.GetObject3DFaces(v3d);
        double length = m3d.GetObject3DLength(v3d);

        info1 = diz.TrMsg("Oggetto 3D:");
        // Layer, colour and trace name come from the first element, so every group needs at least
        // one element.
        info2 = diz.TrMsg(" - Layer: ") + v3d[0].Layer;
        info3 = diz.TrMsg(" - Numero triangoli: ") + v3d.Count.ToString();
        int perc = (int)(((double)i / (double)j) * 100.0);
        m_Worker.ReportProgress(perc);

        IEntityIDMgd entityId;
        CadUtility.OBJECT3D_TYPE ret = CadUtility.DrawObject3D(out entityId, points, "BIM_" + v3d[0].Layer,
          v3d[0].ColorIndex, length, groupNameCAD, v3d[0].TracInternalName, tracciati);
        // Only the three listed results update a counter; any other return value is not counted.
        switch (ret)
        {
          case CadUtility.OBJECT3D_TYPE.NONE: numFailed++; break;
          case CadUtility.OBJECT3D_TYPE.SOLID3D: numSolid3d++; break;
          case CadUtility.OBJECT3D_TYPE.MESH: numMeshes++; break;
        }

        // Cancellation is checked after each object is drawn, so the current object still
        // completes. Setting e.Cancel makes RunWorkerCompleted see Cancelled.
        if (m_Worker.CancellationPending)
        {
          e.Cancel = true;
          return;
        }
        i++;
      }

      // conto le reti in uso
      numSewer = hyd.RetiSewer.Where(t => t.IsUsed).Count();
      // The bar resets to 0 so the culvert phase shows its own 0–100 run.
      m_Worker.ReportProgress(0);

      // ora disegno i tombini idraulici
      i = 1; culverts = hyd.Cultverts.Where(t => t.IsUsed).ToList();
      // With no used culverts the loop body never runs, so the division by j is never reached.
      j = culverts.Count;
      foreach (Culvert c in culverts)
      {
        info1 = diz.TrMsg("Tombino idraulico: ") + c.Nome;
        info2 = "";
        info3 = "";
        int perc = (int)(((double)i / (double)j) * 100.0);
        m_Worker.ReportProgress(perc);
        // A nonzero Create3D result counts as a created culvert.
        if (c.Create3D() != 0)
          numCulvert++;

        if (m_Worker.CancellationPending)
        {
          e.Cancel = true;
          return;
        }
        i++;
      }
    }

    private void m_Worker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
    {
      pBar.Value = e.ProgressPercentage;
      pBar.CreateGraphics().DrawString(e.ProgressPercentage.ToString() + "%", new System.Drawing.Font("Arial",
        8.25f, System.Drawing.FontStyle.Regular), System.Drawing.Brushes.Black, new System.Drawing.PointF(pBar.Width / 2 - 10, pBar.Height / 2 - 7));

      this.l_info1.Text = info1;
      this.l_info2.Text = info2;
      this.l_info3.Text = info3;
    }

    private void m_Worker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
    {
      // termina tutto la progress bar al massimo
      pBar.Value = 100;

      // se e' in cancellazione o errore, ritorna subito
      if (e.Cancelled == true)
      {
        // Cancelled is tested before Error, so a cancelled run only shows the interruption
        // message.
        System.Windows.Forms.MessageBox.Show(this, diz.TrMsg("Operazione interrotta!"), "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Error);
        this.Close();
        return;
      }

      if (e.Error != null)
      {
        System.Windows.Forms.MessageBox.Show(this, e.Error.Message, diz.TrMsg("Errore"), MessageBoxButtons.OK, MessageBoxIcon.Error);
        this.Close();
        return;
      }

      // gestisco le etichette in funzione del successo o del fallimento
      Font fontI = new Font(l_info1.Font, FontStyle.Italic);
      // The success text lists solids, meshes, used sewers and culverts. The failure text adds the
      // failed count and lists only solids and meshes.
      if (numFailed == 0)
      {
        l_info1.Text = diz.TrMsg("Creazione oggetti 3D terminata con SUCCESSO!");
        l_info1.ForeColor = System.Drawing.Color.Green;
        l_info1.Font = fontI;

        l_info2.Text = diz.TrMsg("");

        l_info3.Text = diz.TrMsg("Creati N° ") + numSolid3d.ToString() + diz.TrMsg(" Solidi 3D -- N° ") + numMeshes.ToString() + diz.TrMsg(" Mesh -- N° ") + numSewer.ToString() + diz.TrMsg(" Reti -- N°") + numCulvert.ToString() + diz.TrMsg(" Tombini idr.");
        l_info3.ForeColor = System.Drawing.Color.Green;
        l_info3.Font = fontI;
      }
      else
      {
        l_info1.Text = diz.TrMsg("Creazione oggetti 3D terminata con PROBLEMI!");
        l_info1.ForeColor = System.Drawing.Color.Red;
        l_info1.Font = fontI;

        l_info2.Text = diz.TrMsg("Non è stato possibile creare ") + numFailed.ToString() + diz.TrMsg(" oggetti 3D!");

        l_info3.Text = diz.TrMsg("Creati N° ") + numSolid3d.ToString() + diz.TrMsg(" Solidi 3D -- N° ") + numMeshes.ToString() + diz.TrMsg(" Mesh -- N° ");
        l_info3.ForeColor = System.Drawing.Color.Red;
        l_info3.Font = fontI;
      }

      // The worker is no longer busy, so clicking the relabelled button closes the form.
      b_annulla.Text = "OK";
    }

    private void b_annulla_Click(object sender, System.EventArgs e)
    {
      // While the worker runs, the button only requests cancellation, and RunWorkerCompleted then
      // closes the form.
      if (m_Worker.IsBusy == true)
        m_Worker.CancelAsync();
      else
        this.Close();
    }

    private void FormCreate3dObjects_Load(object sender, System.EventArgs e)
    {
      // pulisco le etichette se riapro la finestra
      l_info1.Text = "";
      l_info2.Text = "";
      l_info3.Text = "";

      // preparo la lista degli oggetti
      objs = m3d.GetAllUsedObjectsElements();

      // dispara l'evento di apertura di un thread
      m_Worker.RunWorkerAsync();
    }

    #region Dispose
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
    #endregion

    #region Windows Form Designer generated code
    private void InitializeComponent()
    {
      this.b_annulla = new System.Windows.Forms.Button();
      this.pBar = new System.Windows.Forms.ProgressBar();
      this.l_info1 = new System.Windows.Forms.Label();
      this.m_Worker = new System.ComponentModel.BackgroundWorker();
      this.l_info2 = new System.Windows.Forms.Label();
      this.l_info3 = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // b_annulla
      // 
      this.b_annulla.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.b_annulla.Location = new System.Drawing.Point(447, 79);
      this.b_annulla.Name = "b_annulla";
      this.b_annulla.Size = new System.Drawing.Size(75, 23);
      this.b_annulla.TabIndex = 0;
      this.b_annulla.Text = "Annulla";
      this.b_annulla.UseVisualStyleBackColor = true;
      this.b_annulla.Click += new System.EventHandler(this.b_annulla_Click);
      // 
      // pBar
      // 
      this.pBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.pBar.Location = new System.Drawing.Point(12, 8);
      this.pBar.Name = "pBar";
      this.pBar.Size = new System.Drawing.Size(510, 24);
      this.pBar.Step = 1;
      this.pBar.TabIndex = 1;
      // 
      // l_info1
      // 
      this.l_info1.AutoSize = true;
      this.l_info1.Location = new System.Drawing.Point(12, 39);
      this.l_info1.Name = "l_info1";
      this.l_info1.Size = new System.Drawing.Size(30, 13);
      this.l_info1.TabIndex = 2;
      this.l_info1.Text = "info1";
      // 
      // m_Worker
      // 
      this.m_Worker.WorkerReportsProgress = true;
      this.m_Worker.WorkerSupportsCancellation = true;
      this.m_Worker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.m_Worker_DoWork);
      this.m_Worker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.m_Worker_ProgressChanged);
      this.m_Worker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.m_Worker_RunWorkerCompleted);
      // 
      // l_info2
      // 
      this.l_info2.AutoSize = true;
      this.l_info2.Location = new System.Drawing.Point(12, 61);
      this.l_info2.Name = "l_info2";
      this.l_info2.Size = new System.Drawing.Size(30, 13);
      this.l_info2.TabIndex = 2;
      this.l_info2.Text = "info2";
      // 
      // l_info3
      // 
      this.l_info3.AutoSize = true;
      this.l_info3.Location = new System.Drawing.Point(12, 83);
      this.l_info3.Name = "l_info3";
      this.l_info3.Size = new System.Drawing.Size(30, 13);
      this.l_info3.TabIndex = 2;
      this.l_info3.Text = "info3";
      // 
      // FormCreate3dObjects
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(534, 106);
      this.Controls.Add(this.l_info3);
      this.Controls.Add(this.l_info2);
      this.Controls.Add(this.l_info1);
      this.Controls.Add(this.pBar);
      this.Controls.Add(this.b_annulla);
      this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormCreate3dObjects";
      this.ShowIcon = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
      this.Text = "Creazione Oggetti 3D...";
      this.Load += new System.EventHandler(this.FormCreate3dObjects_Load);
      this.ResumeLayout(false);
      this.PerformLayout();

    }
    #endregion
  }
}
