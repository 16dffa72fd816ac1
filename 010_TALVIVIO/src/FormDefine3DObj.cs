/*
 * Lets the user choose a layer in a tree and edit, in an embedded ObjDefinition panel, the object
 * type, enum type, classification, user style, classification element and material of the Obj3D
 * entries on that layer. The constructor fills the classification combo and the material list,
 * then builds the tree. When a node is selected, treeObjs_AfterSelect loads the panel from the
 * first Obj3D on that layer. Before the selection moves, treeObjs_BeforeSelect writes the panel
 * back to every Obj3D of the layer being left, so edits are stored only when the user leaves a
 * node. The combo callbacks share the saved indexes and the current classification and style with
 * these handlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Quatania.CDBIM_Materials;
using Quatania.CDBIM_Objects;
using Quatania.CDBIM_Classifications;

using Quatania.CDTranslatorMgd;
using Quatania.ProjectManager;
namespace TALVIVIO
{
  public partial class FormDefine3DObj : Form
  {
		private IDizionarioMgd diz;
		private TreeNode	root;
		private ObjDefinition od;
		/// <summary>
		/// Restored when the chosen classification has no user styles, and when the user switches
		/// from a type-0 object back to a real one; -1 means nothing saved.
		/// </summary>
		private int lastCB_class_index = -1;	//last saved index
		private int lastCB_stili_index = -1;	//last saved index
		private Objects3D	o3d;
		private CdClassificationManager clsMgr;
		private CDMaterialManager matMgr;
		/// <summary>
		/// Filled by clsMgr.LoadCurrent and used by SetFormClassification as the default when an
		/// object has no matching classification or element.
		/// </summary>
		private string curCls = "";		//current classification
		private string curStyle = "";	//current style
		/// <summary>
		/// Set in OnUC_Class_Changed and read by OnUC_Style_Changed; choosing the "none" entry
		/// returns before it is changed, so it keeps its last value.
		/// </summary>
		private Classification currentCls;
		private UserStyle currentStyle;
		/// <summary>
		/// Its translation is item 0 of CB_class, and treeObjs_BeforeSelect compares CB_class.Text
		/// with that same translation.
		/// </summary>
		private string nessunaClassificazione = "--- Nessuna ---";
	  public FormDefine3DObj(IDizionarioMgd _diz, Objects3D _o3d, 
																CdClassificationManager _clsMgr, 
																CDMaterialManager _matMgr)
    {
      InitializeComponent();
			diz = _diz;
			o3d = _o3d;
			clsMgr = _clsMgr;
			matMgr = _matMgr;
			l_mat.Visible = false;
			od = new ObjDefinition(diz);
			od.Dock = DockStyle.Fill;
			splitContainer2.Panel2.Controls.Add(od);
			// The callbacks are hooked before the combos are filled, so the combo handlers are in
			// place when items appear.
			od.GetClassNameDelegateCallback	= new ObjDefinition.GetClassNameDelegate(OnUC_Class_Changed);
			od.GetStyleNameDelegateCallback	= new ObjDefinition.GetStyleNameDelegate(OnUC_Style_Changed);
			od.ObjDelegateCallback					= OnUC_Obj_Click;
			Text = diz.TrMsg("Definizione Oggetti 3D");
			od.L_obj.Text	= diz.TrMsg("Diefinisci Oggetti 3D");
			//Complete treeObjs
			InitializeTreeObj();
			//Visibilità differita dovuta al lancio di eventi per poter accedere al controllo ObjDefinition
			//senza causare errori
			od.Visible = false;
			od.CB_class.DrawMode	= od.CB_stili.DrawMode	= od.CB_objEnum.DrawMode = DrawMode.Normal;
			//Riempie la combo delle classificazioni
			clsMgr.LoadCurrent(ref curCls, ref curStyle);
			// Index 0 is the "none" entry, so classification i of clsMgr.Classifications sits at
			// combo index i + 1.
			od.CB_class.Items.Add(diz.TrMsg(nessunaClassificazione));
			clsMgr.Classifications.ForEach(t=>od.CB_class.Items.Add(t.Name));
			//Riempie la list view dei materiali
			List<string> mats = matMgr.GetAllCategories();
			if(mats.Count > 0)
			{
				mats.ForEach(t=>
				{
					ListViewGroup g = new ListViewGroup(t, HorizontalAlignment.Left);
					od.LV_materiali.Groups.Add(g);
				}		);
			}
			// Each material becomes an item whose Tag is the CDMaterial itself. Later code matches
			// a material by reference against that Tag.
			matMgr.Materials.ForEach(t=>
			{
				ListViewItem i = od.LV_materiali.Items.Add(t.Name);
				i.SubItems.Add(t.Descriprion);
				i.Tag = t;
		    // An item is placed in the group whose header equals its category; if several groups
		    // match, the last one wins, and with no match the item stays ungrouped.
		    foreach (ListViewGroup grp in od.LV_materiali.Groups)
		    {
		      if(grp.Header == t.Category)
		      {
		        i.Group = grp;
		      }
		    }
			}	);
			od.LV_class.Columns[0].Width = 100;
			// The second column takes the rest of the list width: a 500-pixel list gives 100 and
			// 390.
			od.LV_class.Columns[1].Width = od.LV_class.Width - 110;
			od.LV_materiali.Columns[0].Width = od.LV_materiali.Width - 150;
			od.LV_materiali.Columns[1].Width = 120;
			//---
			Translate();
		}

		/// <summary>
		/// Only the title and the Cancel button go through the dictionary here; the OK and help
		/// texts are left as set in the designer.
		/// </summary>
		private void Translate()
		{
			Text		=				diz.TrMsg(Text);
			b_cancel.Text	=				diz.TrMsg(b_cancel.Text);
		}
		//Fill and set the event handler of the dynamic combos
		private void OnUC_Class_Changed(string className)
		{
			// The previous indexes are kept so they can be put back if the new classification
			// turns out to have no user styles.
			int _s = lastCB_class_index;
			int _c = lastCB_stili_index;
			lastCB_class_index = od.CB_class.SelectedIndex;
			od.CB_stili.Items.Clear();
			// Choosing "none" empties the element list and forgets the style index, but leaves
			// currentCls as it was.
			if (od.CB_class.SelectedIndex == 0)	//Nessuna classificazione
			{
				od.LV_class.Items.Clear();
				lastCB_stili_index = -1;
				return;
			}
			currentCls = clsMgr.Classifications.FirstOrDefault(t=>t.Name == className);
			if (currentCls != null)
			{
				currentCls.UserStyles.ForEach(t=>
				                              od.CB_stili.Items.Add(t.Name));
				// No style is preselected; the element list is filled only when the user picks
				// one, through OnUC_Style_Changed.
				od.CB_stili.SelectedIndex = -1;
				if (currentCls.UserStyles.Count == 0)
				{
					od.CB_class.SelectedIndex = _s;
					od.CB_stili.SelectedIndex = _c;
				}
			}
		}
		private void OnUC_Style_Changed(string styleName)
		{
			// Nothing is listed until a classification has been chosen at least once.
			if (currentCls == null)
				return;
			
			lastCB_stili_index = od.CB_stili.SelectedIndex;
			od.LV_class.Items.Clear();
			currentStyle = currentCls.UserStyles.FirstOrDefault(t=>t.Name == styleName);
			if (currentStyle != null)
			{
				currentStyle.Elements.ForEach(t=>
												 {
													 // Each element is listed by code and description,
													 // with the element in Tag so SetFormClassification
													 // can match it by reference.
													 ListViewItem i = od.LV_class.Items.Add(t.Code);
													 i.SubItems.Add(t.Description);
													 i.Tag = t;
													 i.Selected = false;
												 });
			}
		}

		//Selezione oggetto
		private void OnUC_Obj_Click()
		{
			// Opens the object picker just under the B_Obj button by shifting the converted screen
			// point down by the button height: a 23-pixel button moves it 23 pixels down.
			FormTreeObj f = new FormTreeObj(od.B_Obj.Text);
			Point ub = od.B_Obj.Location;
			int uh = od.B_Obj.Height;
			Point n = od.Parent.PointToScreen(ub);
			n.Y += uh;
			f.StartPosition = FormStartPosition.Manual;
			f.Location = n;
			if (f.ShowDialog() == DialogResult.OK)
			{
				BimObj o = f.SelectedObject;
				int type = CdObjectsManager.GetObjectType(o.Name);
				od.B_Obj.Tag = type;
				od.B_Obj.Text = o.Name;
				// Type 0 means no object: classification and material groups are disabled and the
				// saved indexes are reset, so a later real object starts from "none".
				if (type == 0)
				{
					od.CB_class.SelectedIndex = 0;
					lastCB_class_index = 0;
					od.CB_stili.SelectedIndex = -1;
					lastCB_stili_index = -1;
					od.GB_class.Enabled = false;
					od.GB_materiali.Enabled = false;
					od.CB_objEnum.Items.Clear();
					od.L_Ifc_Class.Text = "";
					return;
				}
				else
				{
					// For a real object the last classification and style chosen by the user are
					// put back.
					od.CB_class.SelectedIndex	=	lastCB_class_index;
					od.CB_stili.SelectedIndex	=	lastCB_stili_index;
					od.GB_class.Enabled = true;
					od.GB_materiali.Enabled = true;
				}
				List<string> ctipi = CdObjectsManager.GetObjectEnumTypes(type);
				od.CB_objEnum.Enabled = true;
				od.CB_objEnum.Items.Clear();
				od.CB_objEnum.Items.AddRange(ctipi.ToArray());
				Obj3D ot;
				// The saved enum type comes from the first Obj3D on the layer of the currently
				// selected tree node.
				ot = o3d.Objs3D.FirstOrDefault(t => t.Layer == treeObjs.SelectedNode.Text);
				if (ot != null)
				{
					od.L_Ifc_Class.Text = CdObjectsManager.GetObjectIfcClass(type);
				}
				// A single enum type is always selected. Otherwise the layer's saved value is
				// used, or NOTDEFINED when nothing is saved and that value is offered.
				if (ctipi.Count == 1)
				{
					od.CB_objEnum.SelectedIndex = 0;
				}
				else if (ot == null || ot.ObjTypeEnum == "")
				{
					if (ctipi.Contains("NOTDEFINED"))
						od.CB_objEnum.Text = "NOTDEFINED";
				}
				else
				{
					od.CB_objEnum.Text = ot.ObjTypeEnum;
				}
			}
		}
		//---------------
	  #region Objects Tree Management
		//Crea l'albero dei layer in base alla lista
		private void InitializeTreeObj()
		{
			// The root uses image 0 and each layer uses image 1.
			root = treeObjs.Nodes.Insert(0, "Layer Oggetti 3D", diz.TrMsg("Layer Oggetti 3D"), 0, 0);
			foreach (string l in o3d.LayerList)
			{
				// Each layer is inserted at position 1 under the root, so after the first, later
				// layers come before earlier ones: A, B, C shows as A, C, B.
				treeObjs.Nodes[0].Nodes.Insert(1, l ,l, 1, 1);
			}
			// Selecting the root hides the panel. treeObjs_BeforeSelect stores nothing for the
			// root.
			treeObjs.SelectedNode = root;
			treeObjs.ExpandAll();
		}
		//Set del pannello
		private void treeObjs_AfterSelect(object sender, TreeViewEventArgs e)
		{
			// The root has no Obj3D of its own, so the panel is just hidden.
			if (e.Node == root)
			{
				od.Visible = false;
				return;
			}
			od.GB_class.Enabled = true;
			od.GB_materiali.Enabled = true;
			// Channel, joint and culvert layers keep their material panel collapsed and show the
			// preset-material note. If the layer has no Obj3D, the handler returns and the panel
			// keeps the previous layer's values.
			if (e.Node.Text.StartsWith("BIM_SEWER3D-") && e.Node.Text.Contains("-C-"))	// canali
			{
				od.Visible = true;
				od.SC_1.Panel2Collapsed = true;
				l_mat.Visible = true;
				l_mat.Text = diz.TrMsg("Il layer contiene oggetti con materiali predefiniti.");
				Obj3D om = o3d.Objs3D.FirstOrDefault(t => t.Layer == e.Node.Text);
				if (om == null)
					return;
				od.B_Obj.Text = CdObjectsManager.GetObjectName(om.ObjType);
				od.B_Obj.Tag = om.ObjType;
				od.CB_objEnum.Items.Clear();
				od.CB_objEnum.Items.AddRange(CdObjectsManager.GetObjectEnumTypes(om.ObjType).ToArray());
				od.CB_objEnum.Text = om.ObjTypeEnum;
				od.L_Ifc_Class.Text = CdObjectsManager.GetObjectIfcClass(om.ObjType);
				if (om != null)
				{
					SetFormClassification(om);
				}
			}
			else if (e.Node.Text.StartsWith("BIM_SEWER3D-") && e.Node.Text.Contains("-J-"))	// giunti
			{
				od.Visible = true;
				od.SC_1.Panel2Collapsed = true;
				od.CB_obj.Enabled = false;
				l_mat.Visible = true;
				l_mat.Text = diz.TrMsg("Il layer contiene oggetti con materiali predefiniti.");
				Obj3D om = o3d.Objs3D.FirstOrDefault(t => t.Layer == e.Node.Text);
				if (om == null)
					return;
				od.CB_obj.SelectedValue = om.ObjType;
				od.B_Obj.Text = CdObjectsManager.GetObjectName(om.ObjType);
				od.B_Obj.Tag = om.ObjType;
				od.CB_objEnum.Items.Clear();
				od.CB_objEnum.Items.AddRange(CdObjectsManager.GetObjectEnumTypes(om.ObjType).ToArray());
				od.CB_objEnum.Text = om.ObjTypeEnum;
				od.L_Ifc_Class.Text = CdObjectsManager.GetObjectIfcClass(om.ObjType);
				if (om != null)
				{
					SetFormClassification(om);
				}
			}
			else if (e.Node.Text.StartsWith("BIM_CULVERT3D"))	// culvert
			{
				od.Visible = true;
				od.SC_1.Panel2Collapsed = true;
				l_mat.Visible = true;
				l_mat.Text = diz.TrMsg("Il layer contiene oggetti con materiali predefiniti.");
				Obj3D om = o3d.Objs3D.FirstOrDefault(t => t.Layer == e.Node.Text);
				if (om == null)
					return;
				od.B_Obj.Text = CdObjectsManager.GetObjectName(om.ObjType);
				od.B_Obj.Tag = om.ObjType;
				od.CB_objEnum.Items.Clear();
				od.CB_objEnum.Items.AddRange(CdObjectsManager.GetObjectEnumTypes(om.ObjType).ToArray());
				od.CB_objEnum.Text = om.ObjTypeEnum;
				od.L_Ifc_Class.Text = CdObjectsManager.GetObjectIfcClass(om.ObjType);
				if (om != null)
				{
					SetFormClassification(om);
				}
			}
			else	// oggetti 3d generici
			{
				// Generic layers show the material panel. The object's material is checked and
				// highlighted by comparing each item's Tag with it by reference.
				od.Visible = true;
				od.SC_1.Panel2Collapsed = false;
				Obj3D om = o3d.Objs3D.FirstOrDefault(t => t.Layer == e.Node.Text);
				if (om != null)
				{
					od.B_Obj.Text = CdObjectsManager.GetObjectName(om.ObjType);
					od.B_Obj.Tag = om.ObjType;
					od.CB_objEnum.Items.Clear();
					od.CB_objEnum.Items.AddRange(CdObjectsManager.GetObjectEnumTypes(om.ObjType).ToArray());
					od.CB_objEnum.Text = om.ObjTypeEnum;
					od.L_Ifc_Class.Text = CdObjectsManager.GetObjectIfcClass(om.ObjType);
					SetFormClassification(om);
		      //Riposiziona il cursore
		      od.lv_materiali_ClearChecks();
		      if (om.Material != null)
		      {
		        foreach (ListViewItem i in od.LV_materiali.Items)
		        {
		          if ((CDMaterial)i.Tag == om.Material)
		          {
		            i.Checked = true;
		            od.LV_materiali.EnsureVisible(i.Index);
		            i.BackColor = Color.LightSkyBlue;
		            break;
		          }
		        }
		      }
		      else
		      {
		        od.LV_materiali.SelectedItems.Clear();
		      }
					// If any Obj3D on the layer has a CAD material, the material panel is
					// collapsed again. treeObjs_BeforeSelect then leaves the materials of that
					// layer untouched.
					var v = o3d.Objs3D.FirstOrDefault(t=>t.HasCADMaterial && t.Layer == e.Node.Text);
					if (v != null)
					{
						//Nasconde la gestione dei materiali
						od.SC_1.Panel2Collapsed = true;
						l_mat.Visible = true;
						l_mat.Text = diz.TrMsg("Il layer selezionato contiene un oggetto con materiale CAD associato");
					}
					else
					{
						l_mat.Visible = false;
					}
				}
				//Versione 1.1.5.0, gestione proprietà
				//Imposta la visibilità/enabled delle proprietà in base alla selezione corrente
				if((int)od.B_Obj.Tag == 0)	//Nessun oggetto
				{
					od.GB_class.Enabled = false;
					od.GB_materiali.Enabled = false;
					od.CB_class.SelectedIndex = 0;
					od.CB_stili.SelectedIndex = -1;
				}
			}
		}
		
		private void SetFormClassification(Obj3D ob)
		{
			// Falls back to the default classification from curCls. If neither name is in the
			// combo, FindStringExact gives -1 and no classification is selected.
			int ix = od.CB_class.FindStringExact(ob.ClassificationName);
			if (ix == -1)
			{
			  od.CB_class.SelectedIndex	=	od.CB_class.FindStringExact(curCls);
			}
			else
			{
				od.CB_class.SelectedIndex	=	ix;
			}
			// A stored element is found by reference among the list items as they stand after the
			// combo selections above.
			if (ob.ClassificationElement != null)
			{
				ix = od.CB_stili.FindStringExact(ob.UserStyleName);
			  od.CB_stili.SelectedIndex	=	ix;
				foreach (ListViewItem i in od.LV_class.Items)
				{
					if (ob.ClassificationElement == (ClassificationElement)i.Tag)
					{
						i.Checked = true;
						od.LV_class.EnsureVisible(i.Index);
						i.BackColor = Color.LightGreen;
						break;
					}
				}
			}
			else
			{
				// With no stored element, the default style is selected. The element of
				// currentStyle whose ObjectLayer equals this layer is then checked, matched by
				// code.
				ix = od.CB_stili.FindStringExact(curStyle);
			  od.CB_stili.SelectedIndex	=	ix;
			od.lv_class_ClearChecks();
			if (currentStyle != null)
			{
				var cel = currentStyle.Elements.FirstOrDefault(t=>t.ObjectLayer == ob.Layer);
				if (cel != null)
				{
					foreach (ListViewItem i in od.LV_class.Items)
					{
						if (	i.Text == cel.Code	)
						{
							i.Checked = true;
							od.LV_class.EnsureVisible(i.Index);
							i.BackColor = Color.LightGreen;
							break;
						}
					}
				}
			}
			}
		}

		//Legge il pannello e memorizza il layer selezionato
		void treeObjs_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			// Nothing is saved when no node was selected before, or when the node being left is
			// the root.
			if (treeObjs.SelectedNode == null)
				return;
			if (treeObjs.SelectedNode == root)
				return;
			Obj3D upp = new Obj3D();
			upp.ObjType = (int)od.B_Obj.Tag;
			upp.ClassificationName = od.CB_class.Text;
			upp.ObjTypeEnum = od.CB_objEnum.Text;
			// With "none" chosen, the three classification fields are set to empty strings and
			// null.
			if (upp.ClassificationName != diz.TrMsg(nessunaClassificazione))	//c'è nel caso di nessuna classificazione ( rimane null e viene usata la classificazione base)
			{
				upp.UserStyleName = od.CB_stili.Text;
				upp.ClassificationElement = null;
				foreach (ListViewItem i in od.LV_class.Items)
				{
					if (i.Checked)
					{
						ClassificationElement e1 = (ClassificationElement)i.Tag;	//Non considera la gestione a livelli superiori della classificazione
						// A checked element is kept only if its ObjectType equals the chosen
						// object type. With several checked, the last match wins.
						if (e1.ObjectType == upp.ObjType)
						{
							upp.ClassificationElement = e1;
						}
					}
				}
			}
			else
			{
				upp.ClassificationName = "";
				upp.UserStyleName = "";
				upp.ClassificationElement = null;
			}
			// Materials are read only while the material panel is shown, and the last checked item
			// wins.
			if (od.SC_1.Panel2Collapsed == false)	//gestione materiali
			{
				upp.Material = null;
				foreach (ListViewItem i in od.LV_materiali.Items)
		    {
		      if (i.Checked)
		      {
		        CDMaterial m = (CDMaterial)i.Tag;
		        upp.Material = m;
		      }
		    }
			}
			//Utilizza l'oggetto temporaneo per la copia delle proprietà
			var l = o3d.Objs3D.Where(t=>t.Layer == treeObjs.SelectedNode.Text).ToList();
			foreach (Obj3D oo in l)
			{
				oo.ClassificationElement = upp.ClassificationElement;
				oo.ClassificationName = upp.ClassificationName;
				oo.UserStyleName = upp.UserStyleName;
				if (upp.ObjType != oo.ObjType)
				{
					// A change of object type marks the object for reset before the new type is
					// written.
					oo.Reset = true;
				}
				oo.ObjType = upp.ObjType;
				oo.ObjTypeEnum = upp.ObjTypeEnum;
				if(od.SC_1.Panel2Collapsed == false)	//materiali
				{
					oo.Material = upp.Material;
				}
			}
		}
	  #endregion
		#region Form Events
		void FormDefine3DObj_SizeChanged(object sender, EventArgs e)
		{
			// Keeps the same column widths as the constructor whenever the form is resized.
			od.LV_class.Columns[0].Width = 100;
			od.LV_class.Columns[1].Width = od.LV_class.Width - 110;
			od.LV_materiali.Columns[0].Width = od.LV_materiali.Width - 150;
			od.LV_materiali.Columns[1].Width = 120;
		}

		void FormDefine3DObj_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (DialogResult == DialogResult.OK)
			{
				// Selecting the root fires treeObjs_BeforeSelect, which saves the layer still
				// open. On Cancel that layer is not written, but layers left earlier already were.
				treeObjs.SelectedNode = root;
			}
		}

		private void SetCombos(bool enabled)
		{
		}


		private void b_help_Click(object sender, EventArgs e)
		{
			string a, b;
			// The help viewer receives one quoted argument made of the program path and the topic
			// page, separated by a bar.
			a = "\"" + CDProjectManager.Utils().GetCDPath() + @"|Comando_Definizione_globale_Oggetti_3D_cddef3dobjs_.htm" + "\"";
			b = CDProjectManager.Utils().GetCDPath() + @"cdhelp.exe";
			try
			{
				// If the viewer cannot be started, the error is swallowed and the dialog stays as
				// it is.
				System.Diagnostics.Process.Start(b,a);
			}
			catch
			{
				return;
			}
		}
		#endregion
	}
}
