/*
 * Dialog that lets the user pick a point-cloud model in the CAD drawing, build a default point
 * selection over it, and then either triangulate the checked selections or draw level curves for
 * one triangulated selection. On load the form registers itself in CRunningFormReference and as an
 * observer of its list-view subject, and it undoes both when closed. The list view shows the
 * model's selection names, and its check boxes drive _nameSelectionList through the ItemCheck
 * handler. The triangulate and level-curve handlers read that list. All user-facing strings go
 * through the _diz translation dictionary, using the Italian text as the key.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Quatania.CADFactoryMgd;
using Quatania.GenericDatoMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDTranslatorMgd;
using Quatania.CDFoundationMix;

namespace PointCloudForm
{
	/// <summary>
	/// class that handles the triangulator's form
	/// </summary>
	public class CTriangulatorForm : System.Windows.Forms.Form, IObserver
	{
		#region dati
		/// <summary>
		/// data member that point to triangulator's handler
		/// </summary>
		private PointCloudTriangulator.CTriangulator _triangulator;
		/// <summary>
		/// Translation dictionary for this assembly. The constructor sets it before
		/// StringTraduction runs, and every message box and tooltip reads it.
		/// </summary>
		private IDizionarioMgd _diz;
		/// <summary>
		/// data member about the select model name
		/// </summary>
		private string _modelName;
		/// <summary>
		/// data, list member about the list name selection
		/// </summary>
		private ArrayList _nameSelectionList;
		/// <summary>
		/// entity setter (managed class)
		/// </summary>
		private PointCloudSetter.CSetter _entitySetter;
		#endregion

		#region controlli
		/// <summary>
		/// Container that owns toolTip1, so Dispose releases the tooltip together with the form.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button button_SelectEntity;
		private System.Windows.Forms.ListView listView_Selection;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.Button button_Help;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.TextBox textBox_EntityName;
		private System.Windows.Forms.Button button_levelCurves;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button button_Triangulate;
		#endregion

		#region interfaccia
		/// <summary>
		/// Gets the dictionary first and builds the controls second, because StringTraduction needs
		/// both the dictionary and the existing controls.
		/// </summary>
		public CTriangulatorForm()
		{
			// Looks up the dictionary by the library name "PointCloudInterface.dll", which is
			// passed as it stands.
			_diz = IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
			InitializeComponent();
			StringTraduction();
		}
		~CTriangulatorForm()
		{
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PointCloudForm.CTriangulatorForm));
			this.button_SelectEntity = new System.Windows.Forms.Button();
			this.listView_Selection = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.button_Help = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Triangulate = new System.Windows.Forms.Button();
			this.textBox_EntityName = new System.Windows.Forms.TextBox();
			this.button_levelCurves = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// button_SelectEntity
			// 
			this.button_SelectEntity.BackColor = System.Drawing.SystemColors.Control;
			this.button_SelectEntity.ForeColor = System.Drawing.SystemColors.ControlText;
			this.button_SelectEntity.Image = ((System.Drawing.Image)(resources.GetObject("button_SelectEntity.Image")));
			this.button_SelectEntity.Location = new System.Drawing.Point(14, 14);
			this.button_SelectEntity.Name = "button_SelectEntity";
			this.button_SelectEntity.Size = new System.Drawing.Size(34, 32);
			this.button_SelectEntity.TabIndex = 30;
			this.button_SelectEntity.UseVisualStyleBackColor = false;
			this.button_SelectEntity.Click += new System.EventHandler(this.button_SelectEntity_Click);
			// 
			// listView_Selection
			// 
			this.listView_Selection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.listView_Selection.BackColor = System.Drawing.SystemColors.Window;
			this.listView_Selection.CheckBoxes = true;
			this.listView_Selection.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
			this.listView_Selection.FullRowSelect = true;
			this.listView_Selection.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView_Selection.HideSelection = false;
			this.listView_Selection.Location = new System.Drawing.Point(14, 65);
			this.listView_Selection.Name = "listView_Selection";
			this.listView_Selection.Size = new System.Drawing.Size(239, 123);
			this.listView_Selection.TabIndex = 11;
			this.listView_Selection.UseCompatibleStateImageBehavior = false;
			this.listView_Selection.View = System.Windows.Forms.View.Details;
			this.listView_Selection.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listView_Selection_ItemCheck);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Lista di Selezioni di Punti";
			this.columnHeader1.Width = 240;
			// 
			// button_Help
			// 
			this.button_Help.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.button_Help.BackColor = System.Drawing.SystemColors.Control;
			this.button_Help.ForeColor = System.Drawing.SystemColors.ControlText;
			this.button_Help.Location = new System.Drawing.Point(189, 211);
			this.button_Help.Name = "button_Help";
			this.button_Help.Size = new System.Drawing.Size(90, 27);
			this.button_Help.TabIndex = 34;
			this.button_Help.Text = "?";
			this.button_Help.UseVisualStyleBackColor = false;
			this.button_Help.Click += new System.EventHandler(this.button_Help_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.button_Cancel.BackColor = System.Drawing.SystemColors.Control;
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.button_Cancel.Location = new System.Drawing.Point(88, 211);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(90, 27);
			this.button_Cancel.TabIndex = 33;
			this.button_Cancel.Text = "Annulla";
			this.button_Cancel.UseVisualStyleBackColor = false;
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// button_OK
			// 
			this.button_OK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
			this.button_OK.BackColor = System.Drawing.SystemColors.Control;
			this.button_OK.ForeColor = System.Drawing.SystemColors.ControlText;
			this.button_OK.Location = new System.Drawing.Point(-13, 211);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(90, 27);
			this.button_OK.TabIndex = 32;
			this.button_OK.Text = "OK";
			this.button_OK.UseVisualStyleBackColor = false;
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Triangulate
			// 
			this.button_Triangulate.BackColor = System.Drawing.SystemColors.Control;
			this.button_Triangulate.Image = ((System.Drawing.Image)(resources.GetObject("button_Triangulate.Image")));
			this.button_Triangulate.Location = new System.Drawing.Point(48, 14);
			this.button_Triangulate.Name = "button_Triangulate";
			this.button_Triangulate.Size = new System.Drawing.Size(34, 32);
			this.button_Triangulate.TabIndex = 35;
			this.button_Triangulate.UseVisualStyleBackColor = false;
			this.button_Triangulate.Click += new System.EventHandler(this.button_Triangulate_Click);
			// 
			// textBox_EntityName
			// 
			this.textBox_EntityName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_EntityName.BackColor = System.Drawing.SystemColors.Control;
			this.textBox_EntityName.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox_EntityName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F);
			this.textBox_EntityName.ForeColor = System.Drawing.SystemColors.WindowText;
			this.textBox_EntityName.Location = new System.Drawing.Point(133, 14);
			this.textBox_EntityName.Name = "textBox_EntityName";
			this.textBox_EntityName.ReadOnly = true;
			this.textBox_EntityName.Size = new System.Drawing.Size(120, 17);
			this.textBox_EntityName.TabIndex = 31;
            // 
            // button_levelCurves
            // 
            this.button_levelCurves.Image = ((System.Drawing.Image)(resources.GetObject("button_levelCurves.Image")));
            this.button_levelCurves.Location = new System.Drawing.Point(82, 14);
            this.button_levelCurves.Name = "button_levelCurves";
            this.button_levelCurves.Size = new System.Drawing.Size(33, 32);
            this.button_levelCurves.TabIndex = 36;
            this.button_levelCurves.UseVisualStyleBackColor = true;
            this.button_levelCurves.Click += new System.EventHandler(this.button_levelCurves_Click);
            // 
            // CTriangulatorForm
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(268, 250);
            this.Controls.Add(this.button_levelCurves);
            this.Controls.Add(this.button_Triangulate);
            this.Controls.Add(this.button_Help);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_SelectEntity);
            this.Controls.Add(this.textBox_EntityName);
            this.Controls.Add(this.listView_Selection);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CTriangulatorForm";
            this.Text = "Superfici Nuvole Punti";
            this.TopMost = true;
            this.Activated += new System.EventHandler(this.CTriangulatorForm_Activated);
            this.Closed += new System.EventHandler(this.CTriangulatorForm_Closed);
            this.Load += new System.EventHandler(this.CTriangulatorForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region Metodi
		/// <summary>
		/// static method to check if trinagulator form is created
		/// </summary>
		/// <returns>0 if isn't created or 1 if is already created</returns>
		public static int GetIfCreated()
		{
			// CRunningFormReference.triangulatorForm is set in CTriangulatorForm_Load and cleared
			// in CTriangulatorForm_Closed, so this returns 1 only while a loaded form has not yet
			// closed.
			if( CRunningFormReference.triangulatorForm == null )
				return 0;
			return 1;
		}
		/// <summary>
		/// refresh all titles in the current language
		/// </summary>
		private void StringTraduction()
		{
			// The Italian captions act as lookup keys. Only the column header, the title and the
			// Cancel text are translated here; the OK and "?" captions stay as the designer set
			// them.
			columnHeader1.Text = _diz.TrMsg("Lista di Selezioni di Punti");
			Text = _diz.TrMsg("Superfici Nuvole Punti");
			button_Cancel.Text = _diz.TrMsg(button_Cancel.Text);
		}
		#endregion

		/// <summary>
		/// event handler called when the triangulator form is loaded
		/// </summary>
		/// <param name="sender">sender of the event</param>
		/// <param name="e">argument of the event</param>
		private void CTriangulatorForm_Load(object sender, System.EventArgs e)
		{
			// The triangulator is created on load instead of in the constructor. It is disposed in
			// CTriangulatorForm_Closed, so its lifetime follows the shown form.
			_triangulator                = new PointCloudTriangulator.CTriangulator();
			CRunningFormReference.triangulatorForm = this;
			// Registers for list-view notifications, which can call the public UpdateListView from
			// outside this form.
			CRunningFormReference.listViewSubject.RegisterObserver( this );
			// Must exist before CreateSelectionSet runs below, because UpdateListView and the
			// ItemCheck handler both write to it.
			_nameSelectionList           = new ArrayList();

			// Tooltip timings are in milliseconds: 5 s visible, 1 s before first showing, 0.5 s
			// between controls.
			toolTip1.AutoPopDelay = 5000;
			toolTip1.InitialDelay = 1000;
			toolTip1.ReshowDelay = 500;
			toolTip1.ShowAlways = true;
			
			toolTip1.SetToolTip(button_SelectEntity, _diz.TrMsg("Seleziona la nuvola dei punti e costruisci una selezione"));
			toolTip1.SetToolTip(button_Triangulate, _diz.TrMsg("Triangola i punti della selezione"));
			toolTip1.SetToolTip(button_levelCurves, _diz.TrMsg("Crea le curve di livello dopo la triangolazione"));
			toolTip1.SetToolTip(listView_Selection, _diz.TrMsg("Lista delle selezioni di punti"));
			_entitySetter = new PointCloudSetter.CSetter();

            // An empty string means no entity was picked. In that case the form stays open with no
            // model, and _modelName stays null.
            string modelName  = _entitySetter.SelectUniqueEntityDataMgd();
			if( modelName != "" )
            {
				_modelName = modelName;
				textBox_EntityName.Text = _modelName;
				Cursor currCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				long entId        = 0;
				// Fills entId by reference. A value above zero makes CreateSelectionSet save the
				// selection against that id.
				_entitySetter.GetUniqueEntityDataId(ref entId);
				CreateSelectionSet(entId);
				Cursor.Current = currCursor;
			}
		}

		/// <summary>
		/// event handler called when the triangulator form is closed
		/// </summary>
		/// <param name="sender">sender of the event</param>
		/// <param name="e">argument of the event</param>
		private void CTriangulatorForm_Closed(object sender, System.EventArgs e)
		{
			// Releases the triangulator, unregisters the observer and clears the static reference,
			// so GetIfCreated returns 0 afterwards.
			_triangulator.Dispose();
			CRunningFormReference.listViewSubject.RemoveObserver( this );
			CRunningFormReference.triangulatorForm = null;
		}

		/// <summary>
		/// public function that enable/disable all child controls
		/// </summary>
		/// <param name="abilitation">true for enable the controls, false for disabling</param>
		public void ControlAbilitation(bool abilitation)
		{
			// Toggles only the entity, triangulate, name and list controls. The level-curve, OK,
			// Cancel and Help buttons keep their state.
			if( !abilitation )
			{
				button_SelectEntity.Enabled = false;
				button_Triangulate.Enabled = false;
				textBox_EntityName.Enabled = false;
				listView_Selection.Enabled = false;
			}
			else
			{
				button_SelectEntity.Enabled = true;
				button_Triangulate.Enabled = true;
				textBox_EntityName.Enabled = true;
				listView_Selection.Enabled = true;
			}
		}

		#region eventi
		/// <summary>
		/// event handler called when the SelectEntity's button is clicked
		/// </summary>
		private void button_SelectEntity_Click(object sender, System.EventArgs e)
		{
			// Hides the form while the triangulator runs its entity pick. The form is shown again
			// whatever the pick returns.
			this.Visible = false;
            string entName = _triangulator.SelectEntityDataMgd();
			if( entName != "" )
            {
                Cursor        currCursor = Cursor.Current;
                Cursor.Current           = Cursors.WaitCursor;
                _modelName               = entName;
                textBox_EntityName.Text  = _modelName;
                long entId               = 0;
                // entId is always 0 here, so CreateSelectionSet takes the SaveSelectionMgd(true)
                // branch without an id.
                CreateSelectionSet(entId);
                Cursor.Current = currCursor;
            }
            this.Visible = true;
		}

		/// <summary>
		/// private function that calc and create a default selection
		/// </summary>
		private void CreateSelectionSet(long entId)
		{
			// These are the fallback plane points (100,0,0), (0,100,0) and (100,100,0). They are
			// used only when the bounding-box query does not return 1. The float literals widen to
			// double.
			double[] divVec = new double[3]; divVec[0] = 100.0f; divVec[1] =   0.0f; divVec[2] = 0.0f;
			double[] incVec = new double[3]; incVec[0] =   0.0f; incVec[1] = 100.0f; incVec[2] = 0.0f;
			double[] depVec = new double[3]; depVec[0] = 100.0f; depVec[1] = 100.0f; depVec[2] = 0.0f;
			// The min and max points hold X and Y only. Zlimits holds the lowest Z in [0] and the
			// highest Z in [1].
			double[] min3DPt = new double[2];
			double[] max3DPt = new double[2];
			double[] Zlimits = new double[2];
			// On success, the three points span the model's XY box at mid-height. Example: X
			// 0..50, Y 0..80, Z 10..30 gives (0,0,20), (50,80,20) and (0,80,20).
			if(_triangulator.Get3DBoundingBoxMgd(_modelName, min3DPt, max3DPt, Zlimits) == 1)
			{
				divVec[0] = min3DPt[0]; 
				divVec[1] = min3DPt[1];
				divVec[2] = Zlimits[0] + (Zlimits[1] - Zlimits[0])/2;

				incVec[0] = max3DPt[0]; 
				incVec[1] = max3DPt[1];
				incVec[2] = Zlimits[0] + (Zlimits[1] - Zlimits[0])/2;

				depVec[0] = min3DPt[0]; 
				depVec[1] = max3DPt[1];
				depVec[2] = Zlimits[0] + (Zlimits[1] - Zlimits[0])/2;
			}
			PointCloudSelector.CSelector     selector = new PointCloudSelector.CSelector();
			int    directionOption = 0;
			// Example: Z 10..30 gives a depth of 30−10+20 = 40. If the bounding box failed,
			// Zlimits stays at zero and the depth is 20.
			double depth           = Zlimits[1] - Zlimits[0] + 20f;
			selector.Set3PointForPlaneMgd( directionOption, divVec, incVec, depVec, depth );						
            // A positive entity id comes from the load path. The select-button path always passes
            // 0.
            if ( entId > 0)
            {
                selector.SaveSelectionMgd(true, entId);
            }
            else
            {
			    selector.SaveSelectionMgd( true );
            }
			// flaglist holds every selection name of the model, and slctlist holds the flagged
			// ones.
			string[] flaglist = _triangulator.GetSelectionNameMgd(_modelName);
			string[] slctlist = _triangulator.GetSelectedSelectionNameMgdW(_modelName);
			// Clearing first makes UpdateListView re-add every name and re-check the flagged ones.
			// Each check fires ItemCheck, which rebuilds _nameSelectionList.
			listView_Selection.Items.Clear();
			UpdateListView(_modelName, flaglist, slctlist);
		}

		/// <summary>
		/// event handler called when listView_Slection changes
		/// </summary>
		private void listView_Selection_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// ItemCheck fires before the change, so CurrentValue is the old state. Unchecked means
			// the item is being checked and its name is added; Checked means it is being unchecked
			// and its name is removed.
			ListView.ListViewItemCollection list = listView_Selection.Items;
			if( e.CurrentValue == CheckState.Unchecked )
			{
				foreach( ListViewItem item in list )
				{
					if( item.Index == e.Index )
					{
						// Names are plain strings, so two items with the same text would share
						// entries. UpdateListView prevents such duplicates from being added.
						_nameSelectionList.Add( item.Text );
						break;
					}
				}
			}
			else if( e.CurrentValue == CheckState.Checked )
			{
				foreach( ListViewItem item in list )
				{
					if( item.Index == e.Index )
					{
						// IndexOf finds the first equal entry, and only that one is removed.
						int index = _nameSelectionList.IndexOf( item.Text );
						if( index >= 0 )
						{
							_nameSelectionList.RemoveAt( index );
						}
						break;
					}
				}
			}
		}

		/// <summary>
		/// public method that Add the entityID's selection list in the
		/// listView control
		/// </summary>
		/// <param name="modelName">model identification</param>
		/// <param name="pointsSelectionName">array of the file name selections</param>
		/// <param name="pointsSelectedName">array of the selected name</param>
		public void UpdateListView(string modelName, string[] pointsSelectionName, string[] pointsSelectedName)
		{
			// The list is emptied here and rebuilt by the ItemCheck events raised when items are
			// checked below. That refill only happens when modelName matches the current model.
			_nameSelectionList.Clear();

			if(_modelName == modelName)
			{
				foreach( string name in pointsSelectionName )
				{
					// Empty names are skipped, and names already in the list view are not added
					// twice.
					if( name == "" )
						continue;

					bool fnd = false;

					foreach( ListViewItem item in listView_Selection.Items )
					{
						if( item.Text == name )
						{
							fnd = true;
							break;
						}
					}

					if( !fnd )
					{
						listView_Selection.Items.Add( name );
					}
				}
				// Checks every item whose text appears in pointsSelectedName. Each check raises
				// ItemCheck, which adds the name to _nameSelectionList.
				foreach( ListViewItem item in listView_Selection.Items )
				{
					foreach( string flagName in pointsSelectedName )
					{
						if( item.Text == flagName )
						{
							item.Checked = true;
							break;
						}
					}
				}

			}
		}

		/// <summary>
		/// event handler called when the Triangulate button is pressed to 
		/// triangulate all flagged point selection
		/// </summary>
		private void button_Triangulate_Click(object sender, System.EventArgs e)
		{
			int i;
			
			// _modelName is null until an entity has been picked on load or through the select
			// button.
			if( _modelName != null )
            {
				// Asks for confirmation for each checked selection that is already triangulated,
				// whether it came from CAD 3DFACE data or from ASC data. A single "No" cancels the
				// whole run.
				for( i = 0; i < listView_Selection.Items.Count; i++ )
				{
					if( listView_Selection.Items[i].Checked )
					{
						if( _triangulator.IsSelectionNameFromCad3DFACE(_modelName, listView_Selection.Items[i].Text) )
						{
							if( MessageBox.Show(null, _diz.TrMsg("La selezione \"" + listView_Selection.Items[i].Text + "\" e' gia triangolata e deriva da un DTM CAD. Triangolare comunque?"), _diz.TrMsg("CIVIL Design"), MessageBoxButtons.YesNo) == DialogResult.No )
							{
								return;
							}
						}
						else if ( _triangulator.IsSelectionNameFromASC(_modelName, listView_Selection.Items[i].Text) )
						{
							if ( MessageBox.Show(null, _diz.TrMsg("La selezione \"" + listView_Selection.Items[i].Text + "\" e' gia triangolata. Triangolare comunque?"), _diz.TrMsg("CIVIL Design"), MessageBoxButtons.YesNo) == DialogResult.No )
							{
								return;
							}
						}
					}
			    }

				// Runs the triangulation only when there are checked names. The thread form gets
				// the list object itself and is shown modeless, owned by ParentForm.
				if( _nameSelectionList.Count > 0 )
				{
					CTriangulatorThreadForm triang = new CTriangulatorThreadForm( _modelName, _nameSelectionList );
					triang.Owner = ParentForm;
					triang.Show();
				}
				else
				{
					MessageBox.Show( null, _diz.TrMsg("Attiva prima una selezione per la triangolazione."), _diz.TrMsg("CIVIL Design"),
									 MessageBoxButtons.OK );
					return;
				}
			}
			else
            {
                string titletext = _diz.TrMsg("Triangolazione");
				MessageBox.Show(_diz.TrMsg("Seleziona il modello della nuvola di punti."), titletext);
			}
		}

		#endregion

		private void CTriangulatorForm_Activated(object sender, System.EventArgs e)
		{
			// Sets TopMost again on each activation so the dialog stays above the CAD window.
			TopMost = true;
		}

		private void button_OK_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void button_Help_Click(object sender, System.EventArgs e)
		{
			// The help file is CDHelp.chm in a Help folder next to this assembly. The topic name
			// also goes through the dictionary, so each language can point to its own topic.
			string path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			path = path + "\\Help\\CDHelp.chm";
			System.Windows.Forms.Help.ShowHelp(this, path, _diz.TrMsg("Superfici_Nuvole_Punti_cd_pclt_.htm"));
		}

		/// <summary>
		/// Looks up the table records of kind 10051 and compares each record's string with layname.
		/// If none matches, it adds a record with colorNum under key 62. It returns true both when
		/// the layer was found and when it was added.
		/// </summary>
		private bool createLayer(string layname, int colorNum)
		{
			bool result = false;
			ITableUtilsMgd tUtil = CADFactory.GetTableUtils();
			CADDatoArrayMgd layColl = new CADDatoArrayMgd();
			tUtil.FindTableRecordsByNamePrefix(layColl, 10051, "", null);

			bool exist = false;
			for( int i=0; i<layColl.GetCount(); i++ )
			{
				if( layColl[i].GetStringa() == layname )
				{
                    result = exist = true;
					break;
				}
			}
			ITableRecordIDMgd laId = null;
			if( !exist )
			{
				CADDatoArrayMgd pdOpt = new CADDatoArrayMgd();
				pdOpt.Add( 62,   colorNum );
                tUtil.AddTableRecord( out laId, 10051, layname, pdOpt, null );
                result = true;
			}

			return result;
		}

		/// <summary>
		/// Check string present into the array
		/// </summary>
		/// <param name="names">Array with string to check the presence</param>
		/// <param name="str">string to check</param>
		/// <returns></returns>
		private bool FoundString(List<string> names, string str)
		{
			// Linear, case-sensitive search. It returns false for an empty list.
			bool isSet = false;
			foreach (string name in names)
			{
				if (name == str)
				{
					isSet = true;
					break;
				}
			}

			return isSet;
		}

        /// <summary>
        /// Event handler triggered by level curves button
        /// </summary>
        /// <param name="sender">Object that notifies the event</param>
        /// <param name="e">Event Parameters</param>
		private void button_levelCurves_Click(object sender, System.EventArgs e)
		{
          	// Exactly one checked selection is required. With more than one the handler stops at
          	// once; with zero the loop below does nothing, and the message at the end is shown.
          	if( _modelName != null )
            {
                int         nsels = _nameSelectionList.Count;
                if (nsels > 1)
                {
                    MessageBox.Show(_diz.TrMsg("Abilitare una sola selezione per l'analisi altimetrica"), _diz.TrMsg("CIVIL Design"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                for (int n = 0; n < nsels; ++n)
                {
                    // The model's selection names are scanned for this one. FoundString ensures a
                    // name listed twice is processed only once.
                    string nameSelection = _nameSelectionList[n].ToString();													  					  
                    string[] list = _triangulator.GetSelectionNameMgd(_modelName);
                    List<string> nameSelctlist = new List<string>();
                    foreach (string selection in list)
                    {
                        if (selection == nameSelection && !FoundString(nameSelctlist, selection))
                        {
                            nameSelctlist.Add(selection);

                            // Level curves need an existing triangulation, so an untriangulated
                            // selection stops the handler.
                            if (!_triangulator.IsSelectionTriangulated(_modelName,
                                selection))
                            {
                                MessageBox.Show(_diz.TrMsg("La selezione non e' triangolata. Effettuare la trinagolazione prima dell'analisi altimetrica"),
                                    _diz.TrMsg("CIVIL Design"),
                                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                return;
                            }

                            double[] min3DPt = new double[2];
                            double[] max3DPt = new double[2];
                            double[] Zlimits = new double[2];
                            // The model's Z range is passed to the dialog as maximum then minimum,
                            // together with the equidistance from the settings.
                            if (_triangulator.Get3DBoundingBoxMgd(_modelName, min3DPt, max3DPt, Zlimits) == 1)
                            {
                                 double equidist = PointCloudForm.Properties.Settings.Default.equidist;
                     

                                PointCloud_IsoCurvesForm dlg = new PointCloud_IsoCurvesForm(_modelName, selection,
                                    Zlimits[1], Zlimits[0], equidist);
                                
                                dlg.Owner = ParentForm;

                                if (dlg.ShowDialog() == DialogResult.OK)
                                {
                                    // The document is locked before drawing. Both branches below
                                    // unlock it, including the case where the layer name is empty.
                                    IGeneralUtilsMgd genUtil = CADFactory.GetGeneralUtils();

                                    // lock the CAD environment
                                    genUtil.LockCurDoc(true);
                                    Point3DMgd p3d = new Point3DMgd();
                                    // Nothing is drawn unless the dialog asked for curves or for
                                    // colour ranges, and a non-empty layer name is also required.
                                    if (dlg.Drawcurve || dlg.Draw_rangecolor)
                                    {
                                        if (dlg.Layer.Length > 0)
                                        {
                                            // The legend insertion point is asked for only when
                                            // drawing colour ranges. Otherwise p3d stays a default
                                            // Point3DMgd.
                                            if (dlg.Draw_rangecolor)
                                            {
                                                //get the insert point of the diagram
                                                string text = _diz.TrMsg("Seleziona il punto per il disegno della legenda:");
                                                genUtil.GetPoint(null, text, out p3d);
                                            }

                                            //The curve's layer is create or get if it's already exist
                                            int colorNum = 3;
                                            this.createLayer(dlg.Layer, colorNum);
                                            // When main curves are enabled, the "A" and "B" layers
                                            // are created only if their draw settings equal 1.
                                            // They take the base layer name plus the suffix and
                                            // colour numbers 2 and 1.
                                            if (PointCloudForm.Properties.Settings.Default.isocurve_princ == 1)
                                            {
                                                if (PointCloudForm.Properties.Settings.Default.draw_curveA == 1)
                                                {
                                                    string  layerA = dlg.Layer + "A";
                                                    colorNum = 2;
                                                    this.createLayer(layerA, colorNum);
                                                }

                                                if (PointCloudForm.Properties.Settings.Default.draw_curveB == 1)
                                                {
                                                    string layerB = dlg.Layer + "B";
                                                    colorNum = 1;
                                                    this.createLayer(layerB, colorNum);
                                                }
                                            }

                                            // Progress form shown before the drawing call. Update
                                            // paints it at once, because CreateIsoCurves runs on
                                            // this thread.
                                            CIsoThreadForm load = new CIsoThreadForm();
                                            load.ModelName = _modelName;
                                            load.Owner = ParentForm;
                                            load.UseWaitCursor = true;
                                            load.Show();
                                            load.Update();

                                            // Draw
                                            PointCloudIsocurveThread.CIsocurveThread _isoCurv = new PointCloudIsocurveThread.CIsocurveThread();

                                            List<CDColorRangeMgd> coll = new List<CDColorRangeMgd>();

                                            // Copies each colour band's colour, lower bound and
                                            // upper bound from the dialog into the structure that
                                            // CreateIsoCurves accepts.
                                            for (int i = 0; i < dlg.Colors.Count; i++)
                                            {
                                                CDColorRangeMgd cia = new CDColorRangeMgd();

                                                cia.Color = dlg.Colors[i]._col;
                                                cia.Max = dlg.Colors[i]._to;
                                                cia.Min = dlg.Colors[i]._from;

                                                coll.Add(cia);
                                            }

                                            // The elevation range comes from the dialog. The step
                                            // and the A/B curve options are read again from the
                                            // settings, not from the dialog.
                                            bool result = _isoCurv.CreateIsoCurves(_modelName, 
                                                selection, 
                                                dlg.Layer, dlg.Minelev, dlg.Maxelev, 
                                                PointCloudForm.Properties.Settings.Default.equidist, 
                                                PointCloudForm.Properties.Settings.Default.isocurve_princ,
                                                PointCloudForm.Properties.Settings.Default.draw_curveA, 
                                                PointCloudForm.Properties.Settings.Default.passo_curveA,
                                                PointCloudForm.Properties.Settings.Default.draw_curveB, 
                                                PointCloudForm.Properties.Settings.Default.passo_curveB,
                                                PointCloudForm.Properties.Settings.Default.isocolor_pts,
                                                coll, p3d);
                                            // The progress form receives the drawing result so it
                                            // can close accordingly.
                                            load.CloseDialog(result);
                                        }

                                        // unlock the CAD environment
                                        genUtil.LockCurDoc(false);
                                    }
                                    else
                                    {
                                        // Unlocks before the message box, so the document is not
                                        // locked while the user reads it.
                                        genUtil.LockCurDoc(false);
                                        System.Windows.Forms.MessageBox.Show(_diz.TrMsg("Se vuoi disegnare, seleziona le opzioni."), "Civil Design");
                                    }

                                    // snap zoom ext to entire dwg
                                    genUtil.Zoom(null, null, "_e");

                                    // Runs a zoom with the "_e" (extents) option, then refreshes
                                    // the display. These run after either branch whenever the
                                    // dialog returned OK.
                                    genUtil.UpdateDisplay();
                                }
                            }
                        }
                    }
                }

                // Reached after the loop as well. It shows its message only when no selection was
                // checked.
                if ( nsels == 0 )
				{
					MessageBox.Show( null, _diz.TrMsg("Attiva prima una selezione per le curve di livello."), _diz.TrMsg("CIVIL Design"),
						MessageBoxButtons.OK );
					return;
				}
			}
			else
            {
                string titletext = _diz.TrMsg("Triangolazione");
				MessageBox.Show(_diz.TrMsg("Seleziona il modello della nuvola di punti."), titletext);
			}
        }
    	/// <summary>
        /// Function to create a delay
        /// </summary>
        /// <param name="delay">Delay that you want to apply (in ms)</param>
        public void Delayed(int delay)
        {
            // Creates a WinForms timer whose first tick stops it, and returns as soon as Start is
            // called. The tick is raised on the UI message loop.
            System.Windows.Forms.Timer _time = new System.Windows.Forms.Timer();
            _time.Interval = (delay);
            _time.Tick += delegate (object s, EventArgs args)
            {
                _time.Stop();
            };
            _time.Start();
        }
    }
}
