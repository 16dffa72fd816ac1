/*
 * Shows a progress dialog while a point-cloud selection is triangulated on a background thread,
 * and a second thread animates the progress bar. On Load it creates the triangulator, registers
 * itself in CRunningFormReference, disables the loader and triangulator forms, and starts both
 * threads; on Closed it clears that reference and re-enables them. Off-UI-thread control access
 * goes through SetControlProperty, SetProgressBar and CloseForm, which marshal with Invoke when
 * needed. Both a finished run and the Annulla button lead to Terminating, which stops threads and
 * closes the form after an OK answer.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;
using PointCloudTriangulatorThread;

namespace PointCloudForm
{

  public class CTriangulatorThreadForm : Form
  {
    #region private fields

    /// <summary>
    /// Created in Load; TriangulateSelectionMgd runs on it from triangulationThread, and
    /// DestroyTriangulateSelectionMgd is called on it after an abort.
    /// </summary>
    private PointCloudTriangulatorThread.CTriangulatorThread triangulatorThread;
    private String modelName;
    private ArrayList nameSelList;
    private Thread triangulationThread;
    private Thread progressThread;
    private IDizionarioMgd diz;
    private Container components;
    private Label label1;
    private Button button_StopThread;
    private TextBox textBox_File;
    private TextBox textBox_Triangulation;
    private ProgressBar progressBar_Triangulation;

    #endregion

    protected override void Dispose(Boolean disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }


    #region windows form designer

    private void InitializeComponent()
    {
      ComponentResourceManager resources =
          new ComponentResourceManager(typeof(CTriangulatorThreadForm));
      label1 = new Label();
      button_StopThread = new Button();
      textBox_File = new TextBox();
      textBox_Triangulation = new TextBox();
      progressBar_Triangulation = new ProgressBar();
      this.SuspendLayout();
      // 
      // label1
      // 
      label1.ForeColor = SystemColors.ControlText;
      label1.Location = new Point(9, 12);
      label1.Name = "label1";
      label1.Size = new System.Drawing.Size(35, 13);
      label1.TabIndex = 2;
      label1.Text = "File :";
      label1.TextAlign = ContentAlignment.MiddleLeft;
      // 
      // button_StopThread
      // 
      button_StopThread.BackColor = SystemColors.Control;
      button_StopThread.DialogResult = DialogResult.Cancel;
      button_StopThread.Location = new Point(110, 96);
      button_StopThread.Name = "button_StopThread";
      button_StopThread.Size = new System.Drawing.Size(75, 23);
      button_StopThread.TabIndex = 1;
      button_StopThread.Text = "Annulla";
      button_StopThread.UseVisualStyleBackColor = false;
      button_StopThread.Click += new EventHandler(this.button_StopThread_Click);
      // 
      // textBox_File
      // 
      textBox_File.BackColor = SystemColors.Control;
      textBox_File.BorderStyle = BorderStyle.None;
      textBox_File.ForeColor = SystemColors.ControlText;
      textBox_File.Location = new Point(48, 12);
      textBox_File.Name = "textBox_File";
      textBox_File.Size = new System.Drawing.Size(236, 13);
      textBox_File.TabIndex = 3;
      textBox_File.Text = "Nome File";
      // 
      // textBox_Triangulation
      // 
      textBox_Triangulation.BackColor = SystemColors.Control;
      textBox_Triangulation.BorderStyle = BorderStyle.None;
      textBox_Triangulation.ForeColor = SystemColors.ControlText;
      textBox_Triangulation.Location = new Point(11, 36);
      textBox_Triangulation.Name = "textBox_Triangulation";
      textBox_Triangulation.Size = new System.Drawing.Size(273, 13);
      textBox_Triangulation.TabIndex = 6;
      textBox_Triangulation.Text = "Triangolazione in corso!...";
      // 
      // progressBar_Triangulation
      // 
      progressBar_Triangulation.BackColor = Color.Silver;
      progressBar_Triangulation.Location = new System.Drawing.Point(12, 60);
      progressBar_Triangulation.Maximum = 1000;
      progressBar_Triangulation.Name = "progressBar_Triangulation";
      progressBar_Triangulation.Size = new System.Drawing.Size(272, 16);
      progressBar_Triangulation.Step = 1;
      progressBar_Triangulation.TabIndex = 13;
      // 
      // CTriangulatorThreadForm
      // 
      AutoScaleBaseSize = new System.Drawing.Size(5, 13);
      ClientSize = new System.Drawing.Size(294, 132);
      ControlBox = false;
      Controls.Add(progressBar_Triangulation);
      Controls.Add(textBox_File);
      Controls.Add(label1);
      Controls.Add(textBox_Triangulation);
      Controls.Add(button_StopThread);
      FormBorderStyle = FormBorderStyle.FixedDialog;
      Icon = (Icon)resources.GetObject("$this.Icon");
      Location = new Point(150, 150);
      Name = "CTriangulatorThreadForm";
      StartPosition = FormStartPosition.CenterParent;
      Text = "Triangolazione Nuvole Punti";
      TopMost = true;
      Load += new EventHandler(this.TriangulationDialogInterface_Load);
      Closed += new EventHandler(this.CTriangulatorThreadForm_Closed);
      ResumeLayout(false);
      PerformLayout();
    }

    #endregion


    /// <summary>
    /// This constructor leaves modelName and nameSelList null; only the two-argument one sets what
    /// Load and WorkerThread1 pass on.
    /// </summary>
    public CTriangulatorThreadForm()
    {
      // diz must be set and InitializeComponent must run before StringTraduction, which reads diz
      // and writes to the controls created there.
      diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().
                            getDizionario("PointCloudInterface.dll");
      InitializeComponent();
      StringTraduction();
    }

    public CTriangulatorThreadForm(String selModel, ArrayList indexList)
    {
      diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().
                            getDizionario("PointCloudInterface.dll");
      InitializeComponent();
      StringTraduction();
      modelName = selModel;
      nameSelList = indexList;
    }

    ~CTriangulatorThreadForm()
    {
    }


    #region private methods

    /// <summary>
    /// Replaces the designer's texts with dictionary translations; Load later overwrites the file
    /// box with the model name.
    /// </summary>
    private void StringTraduction()
    {
      button_StopThread.Text = diz.TrMsg("Annulla");
      textBox_File.Text = diz.TrMsg("Nome File");
      textBox_Triangulation.Text = diz.TrMsg("Triangolazione in corso!...");
      Text = diz.TrMsg("Triangolazione Nuvole Punti");
    }

    private void TriangulationDialogInterface_Load(Object sender, EventArgs e)
    {
      // gestisce lo stop della triangolazione
      triangulatorThread =
          new PointCloudTriangulatorThread.CTriangulatorThread();

      // usato per l'eventuale disabilitazione dei controlli della form
      // pointCloudTriangulatorForm di interfaccia
      CRunningFormReference.triangulatorThreadForm = this;

      // disabilita i controlli della form CloudInterfaceForm
      if (CRunningFormReference.loaderForm != null)
        CRunningFormReference.loaderForm.ControlAbilitation(false);

      // disabilita i controlli della form PointCloudTriangulatorForm
      if (CRunningFormReference.triangulatorForm != null)
        CRunningFormReference.triangulatorForm.ControlAbilitation(false);
      textBox_File.Text = modelName;
      textBox_Triangulation.Text = diz.TrMsg("Triangolazione in corso!...");

      // Both threads are created per Load; the fields are kept because Terminating needs them to
      // abort and join.
      progressThread = new Thread(new ThreadStart(WorkerThread2));
      triangulationThread = new Thread(new ThreadStart(WorkerThread1));

      // imposta le priorità ...
      progressThread.Priority = ThreadPriority.Lowest;
      // Both run below the priority a UI thread has by default, with the animation lowest.
      triangulationThread.Priority = ThreadPriority.BelowNormal;

      // starta il thread per la visualizzazione dell'avanzamento
      progressThread.Start();

      // starta il thread per la triangolazione
      triangulationThread.Start();
    }

    /// <summary>
    /// Runs after every close, finished or stopped, undoing what Load set up.
    /// </summary>
    private void CTriangulatorThreadForm_Closed(Object sender, EventArgs e)
    {
      // ripristina il reference alla pointCloudTriangulThreadForm a null
      CRunningFormReference.triangulatorThreadForm = null;

      // abilita i controlli della form CloudInterfaceForm
      if (CRunningFormReference.loaderForm != null)
        CRunningFormReference.loaderForm.ControlAbilitation(true);

      // abilita i controlli della form PointCloudTriangulatorForm
      if (CRunningFormReference.triangulatorForm != null)
        CRunningFormReference.triangulatorForm.ControlAbilitation(true);
    }

    private void button_StopThread_Click(Object sender, System.EventArgs e)
    {
      Terminating(FormCloseType.ABORT_CLOSE);
    }

    private delegate void SetControlPropertyCallback(Control oControl,
        String propName, Object propValue);
    private delegate void SetProgressBarCallback(Control oControl);
    private enum FormCloseType { NORMAL_CLOSE, ABORT_CLOSE };

    /// <summary>
    /// Matches the property name case-insensitively, so "text" sets Text; if no property matches,
    /// nothing happens. Off the UI thread it calls itself again through Invoke, which blocks until
    /// the UI thread has run it.
    /// </summary>
    private void SetControlProperty(Control oControl, String propName,
                                     Object propValue)
    {
      if (oControl.InvokeRequired)
      {
        // passa per i delegati
        SetControlPropertyCallback d =
            new SetControlPropertyCallback(SetControlProperty);
        oControl.Invoke(d, new Object[] { oControl, propName, propValue });
      }
      else
      {
        System.Reflection.PropertyInfo[] propInfo =
               oControl.GetType().GetProperties();
        for (int i = 0; i < propInfo.Length; i++)
          if (propInfo[i].Name.ToUpper() == propName.ToUpper())
          {
            propInfo[i].SetValue(oControl, propValue, null);
            return;
          }
      }
    }

    /// <summary>
    /// Each call advances by Step (1); with Maximum 1000 the bar fills after 1000 calls and is
    /// reset to 0, so it loops rather than tracking real progress.
    /// </summary>
    private void SetProgressBar(Control oControl)
    {
      if (oControl.InvokeRequired)
      {
        // passa per i delegati
        SetProgressBarCallback d = new SetProgressBarCallback(SetProgressBar);
        oControl.Invoke(d, new Object[] { oControl });
      }
      else
      {
        ((ProgressBar)oControl).PerformStep();
        if (((ProgressBar)oControl).Value ==
            ((ProgressBar)oControl).Maximum)
          ((ProgressBar)oControl).Value = 0;
      }
    }

    private delegate void CloseFormCallback(Form oForm);
    /// <summary>
    /// Close raises Closed, which re-enables the other forms.
    /// </summary>
    private void CloseForm(Form oForm)
    {
      if (oForm.InvokeRequired)
      {
        // passa per i delegati
        CloseFormCallback d = new CloseFormCallback(CloseForm);
        oForm.Invoke(d, new Object[] { oForm });
      }
      else
        oForm.Close();
    }

    #endregion


    #region public methods

    /// <summary>
    /// Runs on triangulationThread and blocks until triangulation returns, then uses Invoke so
    /// Terminating and its message box run on the UI thread.
    /// </summary>
    public void WorkerThread1()
    {
      triangulatorThread.TriangulateSelectionMgd(modelName, nameSelList);
      Invoke(new MethodInvoker(() => Terminating(FormCloseType.NORMAL_CLOSE)));
    }

    public void WorkerThread2()
    {
      // Loops until Terminating aborts progressThread; the empty ten-million-iteration loop only
      // delays between steps, so the pace depends on CPU speed.
      while (true)
      {
        for (int i = 0; i < 10000000; i++)
        {
        }
        SetProgressBar(progressBar_Triangulation);
      }
    }

    #endregion


    #region private methods

    /// <summary>
    /// Runs on the UI thread: the worker thread hands it a normal finish, and a user stop comes from
    /// the Stop button. The form closes only when the message box returns OK. If the user cancels
    /// the stop prompt, triangulation goes on.
    /// </summary>
    private void Terminating(FormCloseType closeType)
    {
      String msg = "";
      String title = "";
      DialogResult result = DialogResult.None;
      // result starts as None, so the form stays open unless a message box returns OK; button
      // defaults to OK for the finish message.
      MessageBoxButtons button = MessageBoxButtons.OK;
      switch (closeType)
      {
        case FormCloseType.NORMAL_CLOSE:
          // The animation is stopped before the bar is set to Maximum, so SetProgressBar cannot
          // reset it to 0 afterwards.
          progressThread.Abort();
          SetControlProperty(textBox_Triangulation, "text",
                             diz.TrMsg("Triangolazione terminata!"));
          SetControlProperty(progressBar_Triangulation, "value",
                             progressBar_Triangulation.Maximum);
          msg = diz.TrMsg("Triangolazione terminata!");
          title = diz.TrMsg("Triangolazioni");
          // With only an OK button offered, the box returns OK and the form closes below.
          result = MessageBox.Show(msg, title, button,
                                   MessageBoxIcon.Exclamation);
          break;
        case FormCloseType.ABORT_CLOSE:
          msg = diz.TrMsg("Sospendere la triangolazione?");
          title = diz.TrMsg("Triangolazioni");
          button = MessageBoxButtons.OKCancel;
          result = MessageBox.Show(msg, title, button,
                                   MessageBoxIcon.Exclamation);
          // On Cancel nothing changes and both threads keep running.
          if (result == DialogResult.OK)
          {
            // Disabling the button stops a second stop request during cleanup.
            SetControlProperty(button_StopThread, "enabled", false);
            SetControlProperty(textBox_Triangulation, "text",
                               diz.TrMsg("Triangolazione in sospensione!..."));
            SetControlProperty(progressBar_Triangulation, "value",
                               progressBar_Triangulation.Maximum);
            progressThread.Abort();
            triangulationThread.Abort();
            // Join waits until the aborted triangulation has ended, so
            // DestroyTriangulateSelectionMgd does not run while TriangulateSelectionMgd still is.
            triangulationThread.Join();
            triangulatorThread.DestroyTriangulateSelectionMgd(modelName,
                               nameSelList);
          }
          break;
      }
      // Reached for both close types; the form closes only after an OK answer.
      if (result == DialogResult.OK)
        CloseForm(this);
    }

    #endregion
  }
}
