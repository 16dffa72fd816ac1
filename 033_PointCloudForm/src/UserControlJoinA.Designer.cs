using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using PointCloudForm;
using PointCloudSetter;

namespace PointCloudForm
{
    public class UserControlJoinA : System.Windows.Forms.UserControl
   {
      public Registration Reg
      {
         get { return this._reg; }
         set { this._reg = value; }
      }
      private System.ComponentModel.IContainer components = null;
      private System.Windows.Forms.ToolStripTextBox _txtbox;
      private Registration _reg;
      private Quatania.CDTranslatorMgd.IDizionarioMgd _diz = Quatania.CDTranslatorMgd.IDizionarioFactoryMgd.getFactory().getDizionario("pointcloudinterface.dll");
      private CSetter _entitySetter = new CSetter();
      private string _lastOpenFilePath = "";
      private string _fileName = "";

      
      public UserControlJoinA() {
         InitializeComponent();
         this.treeViewRegs.Nodes.Add(_diz.TrMsg("Nuova registrazione"));
         splitContainerReg.Panel2Collapsed = true;
      }

      public UserControlJoinA(ToolStripTextBox txtbox) {
         InitializeComponent();
         this.treeViewRegs.Nodes.Add(_diz.TrMsg("Nuova registrazione"));
         _txtbox = txtbox;
         _reg = new Registration(treeViewRegs);
         _reg.Jdata_propgrid = propertyGridJoinData2;
         _reg.Ptdata_propgrid = propertyGridPointData;

         JoinData refp1 = new JoinData(propertyGridPointData, _reg.Register_fullpath);
         refp1.Treeview = treeViewRegs;
         JoinData refp2 = new JoinData(propertyGridPointData, _reg.Register_fullpath);
         refp2.Treeview = treeViewRegs;
         _reg.PcDatas.Add(refp1);
         _reg.PcDatas.Add(refp2);
         splitContainerReg.Panel2Collapsed = true;
      }

      private void UpdateControls(Registration reg) {
         this.propertyGridReg.SelectedObject = reg;
         this.Invalidate();
      }
        public void UpdateTreeViewTopNode(string name) {
            if (treeViewRegs.Nodes.Count > 0) {
                treeViewRegs.TopNode.Text = name;
                treeViewRegs.Update();
            }
         }
      public void InitRegistration(Registration reg) {
         this.Reset();
         _reg = reg;
         this.propertyGridReg.Visible = true;
         this.propertyGridReg.Dock = DockStyle.Fill;
         this.propertyGridJoinData2.Visible = false;
         this.propertyGridPointData.Visible = false;

         this.treeViewRegs.Nodes[0].Text = reg.Register_name;
         foreach (JoinData refJ in _reg.PcDatas) {
            
            TreeNode refN = this.treeViewRegs.Nodes[0].Nodes.Add(refJ.NodeName);
            refN.Tag = refJ;
            refN.ImageIndex = 2;
            string t = "";
            if (refJ.IsDest == 1)
               t = "dest_pt";
            else
               t = "orig_pt";
            int cont = 1;
            foreach (PointData refE in refJ.Pts) {
               if (refE.Name.Length==0)
                  refE.Name = t+cont.ToString();
               TreeNode refN1 = refN.Nodes.Add(refE.Name);
               refN1.Tag = refE;
               refN1.ImageIndex = 3;
               cont++;
            }
            this.treeViewRegs.ExpandAll();
         }
      }

      public void Reset() {
         this.treeViewRegs.Nodes.Clear();
         this.treeViewRegs.Nodes.Add(_diz.TrMsg("Nuova registrazione"));
         this.propertyGridReg.SelectedObject = null;
         this.propertyGridJoinData2.SelectedObject = null;
         this.propertyGridPointData.SelectedObject = null;
      }

      public bool ReOpenRegistration(Registration reg) {
         return true;
      }
      // Apertura della registrazione
      public bool OpenRegistration() {
         bool res = false;
         this.openFileDlg1.Filter = "XML Files (*.xml)|*.XML";
         this.openFileDlg1.CheckFileExists = true;
            openFileDlg1.FileName = "";
         this.openFileDlg1.InitialDirectory = PointCloudForm.Properties.Settings.Default.last_folder;
         if (this.openFileDlg1.ShowDialog() == DialogResult.OK) {
            _lastOpenFilePath = this.openFileDlg1.FileName;
            _fileName = _lastOpenFilePath.Substring(_lastOpenFilePath.LastIndexOf('\\'));
            _fileName = _fileName.Remove(0, 1);
            _lastOpenFilePath = _lastOpenFilePath.Remove(_lastOpenFilePath.LastIndexOf('\\'), _fileName.Length+1);
            //salva l'ultimo percorso del form
            PointCloudForm.Properties.Settings.Default.last_folder = _lastOpenFilePath;
            PointCloudForm.Properties.Settings.Default.Save();

            this.propertyGridJoinData2.SelectedObject = null;
            this.propertyGridPointData.SelectedObject = null;
            this.propertyGridReg.SelectedObject = null;

            _reg = ObjectXMLSerializer<Registration>.Load(this.openFileDlg1.FileName);
            _reg.Treeview = this.treeViewRegs;
            _reg.HasValidData = true;
            this._txtbox.Text = _reg.Register_name;
            _reg.Register_fullpath = this.openFileDlg1.FileName;
            this.InitRegistration(_reg);
            splitContainerReg.Panel2Collapsed = false;


            _reg.Jdata_propgrid = this.propertyGridJoinData2;
            _reg.Ptdata_propgrid = this.propertyGridPointData;
            for (int cont = 0; cont < _reg.PcDatas.Count; cont++) {
               ((JoinData)_reg.PcDatas[cont]).Pointdata_propgrid = this.propertyGridPointData;
               ((JoinData)_reg.PcDatas[cont]).Treeview = this.treeViewRegs;
            }

            this.UpdateControls(_reg);
            res = true;
         }
         return res;
      }

      public bool CreateRegistration() {
         _reg = new Registration(treeViewRegs);
         _reg.HasValidData = true;
         JoinData refP1 = new JoinData(propertyGridPointData, _reg.Register_fullpath);
         refP1.IsDest = 0;
         refP1.NodeName = _diz.TrMsg("Nuvola Punti ORIGINE");
         refP1.Treeview = treeViewRegs;
         JoinData refP2 = new JoinData(propertyGridPointData, _reg.Register_fullpath);
         refP2.IsDest = 1;
         refP2.NodeName = _diz.TrMsg("Nuvola Punti DESTINAZIONE");
         refP2.Treeview = treeViewRegs;
         _reg.PcDatas.Add(refP1);
         _reg.PcDatas.Add(refP2);

         this.propertyGridJoinData2.SelectedObject = null;
         this.propertyGridPointData.SelectedObject = null;
         this.propertyGridReg.SelectedObject = null;
         _reg.Jdata_propgrid = this.propertyGridJoinData2;
         _reg.Ptdata_propgrid = this.propertyGridPointData;
         this._txtbox.Text = _reg.Register_name;
         this.InitRegistration(_reg);
         splitContainerReg.Panel2Collapsed = false;
         this.UpdateControls(_reg);
         return true;
      }

      private void treeViewRegs_AfterSelect(object sender, TreeViewEventArgs e) {
         if (e.Node.Level == 0) {
            this.propertyGridReg.Visible = true;
            this.propertyGridReg.Dock = DockStyle.Fill;
            this.propertyGridJoinData2.Visible = false;
            this.propertyGridPointData.Visible = false;
         } else
            if (e.Node.Level == 1) {
            this.propertyGridReg.Visible = false;
            this.propertyGridJoinData2.Visible = true;
            this.propertyGridJoinData2.Dock = DockStyle.Fill;
            this.propertyGridPointData.Visible = false;
            e.Node.SelectedImageIndex=2;
            JoinData refRes = (JoinData)e.Node.Tag;
            if (refRes != null)
               this.propertyGridJoinData2.SelectedObject = refRes;
         } else if (e.Node.Level == 2) {
            e.Node.SelectedImageIndex = 3;
            this.propertyGridReg.Visible = false;
            this.propertyGridPointData.Visible = true;
            this.propertyGridPointData.Dock = DockStyle.Fill;
            this.propertyGridJoinData2.Visible = false;
            PointData refRes = (PointData)e.Node.Tag;
            if (refRes != null)
               this.propertyGridPointData.SelectedObject = refRes;
         }
      }

      private void propertyGridReg_PropertyValueChanged(object s, PropertyValueChangedEventArgs e) {

      }

      private void propertyGridPointData_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
      {
         if (this.propertyGridPointData.SelectedObject is PointData)
         {
            if (e.ChangedItem.PropertyDescriptor.Name == "Name")
            {
               this.treeViewRegs.SelectedNode.Text = e.ChangedItem.Value.ToString();
            }
         }
      }

      private void propertyGridJoinData2_PropertyValueChanged(object s, PropertyValueChangedEventArgs e) {

        
        
      }


      #region Codice generato dalla finestra di progettazione componenti

      /// <summary> 
      /// Pulire le risorse in uso.
      /// </summary>
      /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
      protected override void Dispose(bool disposing) {
         if (disposing && (components != null)) {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      #region Component Designer generated code

      /// <summary> 
      /// Metodo necessario per il supporto della finestra di progettazione. Non modificare 
      /// il contenuto del metodo con l'editor di codice.
      /// </summary>
      private void InitializeComponent() {
         this.openFileDlg1 = new System.Windows.Forms.OpenFileDialog();
         this.propertyGridReg = new System.Windows.Forms.PropertyGrid();
         this.propertyGridJoinData2 = new System.Windows.Forms.PropertyGrid();
         this.propertyGridPointData = new System.Windows.Forms.PropertyGrid();
         this.splitContainerReg = new System.Windows.Forms.SplitContainer();
         this.treeViewRegs = new System.Windows.Forms.TreeView();
         this.splitContainerReg.Panel1.SuspendLayout();
         this.splitContainerReg.Panel2.SuspendLayout();
         this.splitContainerReg.SuspendLayout();
         this.SuspendLayout();
         // 
         // openFileDlg1
         // 
         this.openFileDlg1.AddExtension = false;
         this.openFileDlg1.FileName = "openFileDialog1";
         // 
         // propertyGridReg
         // 
         this.propertyGridReg.Location = new System.Drawing.Point(12, 15);
         this.propertyGridReg.Name = "propertyGridReg";
         this.propertyGridReg.PropertySort = System.Windows.Forms.PropertySort.Categorized;
         this.propertyGridReg.Size = new System.Drawing.Size(202, 147);
         this.propertyGridReg.TabIndex = 20;
         this.propertyGridReg.ToolbarVisible = false;
         this.propertyGridReg.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(propertyGridReg_PropertyValueChanged);
         // 
         // propertyGridJoinData2
         // 
         this.propertyGridJoinData2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.propertyGridJoinData2.Location = new System.Drawing.Point(247, 17);
         this.propertyGridJoinData2.Name = "propertyGridJoinData2";
         this.propertyGridJoinData2.Size = new System.Drawing.Size(160, 111);
         this.propertyGridJoinData2.TabIndex = 21;
         this.propertyGridJoinData2.ToolbarVisible = false;
         this.propertyGridJoinData2.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(propertyGridJoinData2_PropertyValueChanged);
         // 
         // propertyGridPointData
         // 
         this.propertyGridPointData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.propertyGridPointData.Location = new System.Drawing.Point(234, 134);
         this.propertyGridPointData.Name = "propertyGridPointData";
         this.propertyGridPointData.Size = new System.Drawing.Size(173, 128);
         this.propertyGridPointData.TabIndex = 22;
         this.propertyGridPointData.ToolbarVisible = false;
         this.propertyGridPointData.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(propertyGridPointData_PropertyValueChanged);
         // 
         // treeViewRegs
         // 
         this.treeViewRegs.Dock = System.Windows.Forms.DockStyle.Fill;
         this.treeViewRegs.HideSelection = false;
         this.treeViewRegs.Location = new System.Drawing.Point(0, 0);
         this.treeViewRegs.Name = "treeViewRegs";
         this.treeViewRegs.Size = new System.Drawing.Size(171, 279);
         this.treeViewRegs.TabIndex = 27;
         this.treeViewRegs.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(treeViewRegs_AfterSelect);
         // 
         // splitContainerReg
         // 
         this.splitContainerReg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                    | System.Windows.Forms.AnchorStyles.Left)
                    | System.Windows.Forms.AnchorStyles.Right)));
         this.splitContainerReg.Location = new System.Drawing.Point(14, 17);
         this.splitContainerReg.Name = "splitContainerReg";
         // 
         // splitContainerReg.Panel1
         // 
         this.splitContainerReg.Panel1.Controls.Add(this.treeViewRegs);
         // 
         // splitContainerReg.Panel2
         // 
         this.splitContainerReg.Panel2.Controls.Add(this.propertyGridReg);
         this.splitContainerReg.Panel2.Controls.Add(this.propertyGridJoinData2);
         this.splitContainerReg.Panel2.Controls.Add(this.propertyGridPointData);
         this.splitContainerReg.Size = new System.Drawing.Size(620, 279);
         this.splitContainerReg.SplitterDistance = 171;
         this.splitContainerReg.TabIndex = 28;
         // 
         // UserControlJoinA
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.Controls.Add(this.splitContainerReg);

         this.Name = "UserControlJoinA";
         this.Size = new System.Drawing.Size(649, 366);
         this.splitContainerReg.Panel1.ResumeLayout(false);
         this.splitContainerReg.Panel2.ResumeLayout(false);
         this.splitContainerReg.ResumeLayout(false);
         this.ResumeLayout(false);

      }

#endregion
      #endregion

      private System.Windows.Forms.OpenFileDialog openFileDlg1;
      private System.Windows.Forms.TreeView treeViewRegs;
      private System.Windows.Forms.PropertyGrid propertyGridReg;
      private System.Windows.Forms.PropertyGrid propertyGridJoinData2;
      private System.Windows.Forms.PropertyGrid propertyGridPointData;
      private System.Windows.Forms.SplitContainer splitContainerReg;
   }
}
