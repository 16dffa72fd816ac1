/*
 * Edits a list of materials grouped by category in a tree, with a detail panel for the selected
 * material. Load builds the tree from the materials list and reads the drawing's layers whose
 * names start with "BIM_"; selecting a material node then fills the panel from it. Edits go
 * straight into the caller's list and CDMaterial objects: renames and descriptions on validation,
 * colour at once, and checked layers when the selection changes or the form closes with OK. The
 * right-click menu adds or removes categories and materials, renames categories, and copies a
 * material into the drawing's CAD materials.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using System.Linq;
using Quatania.ProjectManager;

namespace Quatania.CDBIM_Materials
{
	public partial class FormMaterials : Form
	{
		IDizionarioMgd diz;
		/// <summary>
		/// The caller's list itself, so additions, removals and renames here are visible to the
		/// caller. Categories exist in it only through each material's Category, so a category with
		/// no materials leaves no trace in the list.
		/// </summary>
		List<CDMaterial> materials;
		CDMaterialManager matManager;
		TreeNode rootNode;
		/// <summary>
		/// Material shown in the panel and the target of every edit handler. It is not cleared when
		/// the root or a category is selected, so it keeps pointing at the last material shown.
		/// </summary>
		CDMaterial currMat;
		/// <summary>
		/// Category text saved before a label edit starts, so a clash can be undone and materials
		/// can be moved from the old name to the new one.
		/// </summary>
		string prevCategoryName = "";
		/// <summary>
		/// Drawing layers offered as extra, unchecked choices for every material.
		/// </summary>
		List<String> BIM_LayersOnDraw = new List<string>();

		public FormMaterials(IDizionarioMgd _diz, List<CDMaterial> _materials, CDMaterialManager _matManager)
		{
			InitializeComponent();
			diz = _diz;
			materials = _materials;
			matManager = _matManager;
			this.Text = diz.TrMsg(this.Text) + " - Scenario " + matManager.GetScenarioName();
			l_category.Text = diz.TrMsg(l_category.Text);
			l_color.Text = diz.TrMsg(l_color.Text);
			l_desc.Text = diz.TrMsg(l_desc.Text);
			l_layer.Text = diz.TrMsg(l_layer.Text);
			l_name.Text = diz.TrMsg(l_name.Text);
			b_annulla.Text = diz.TrMsg(b_annulla.Text);
			ck_entcol.Text = diz.TrMsg(ck_entcol.Text);
			b_prop.Text = diz.TrMsg(b_prop.Text);
		}

		#region --- EVENTS ---

		void FormMaterials_Load(object sender, EventArgs e)
		{
			// The tree must exist before any selection can fill the panel; the layer list is only
			// read later, in AfterSelect.
			LoadTreeViewMaterials();
			LoadBIMLayers();
		}

		void TV_Materials_AfterSelect(object sender, TreeViewEventArgs e)
		{
			#region BIM_UP_DIS

			// The root and category nodes carry no material in Tag, so the whole panel is hidden
			// and the Tag cast below is skipped.
			if (e.Node == rootNode)
			{
				l_name.Visible = false;
				l_category.Visible = false;
				l_desc.Visible = false;
				l_color.Visible = false;
				tb_desc.Visible = false;
				tb_nome.Visible = false;
				b_color.Visible = false;
				l_layer.Visible = false;
				lb_layer.Visible = false;
				ck_entcol.Visible = false;
				b_prop.Visible = false;
				return;
			}

			if (e.Node.Parent == rootNode)
			{
				l_name.Visible = false;
				l_category.Visible = false;
				l_desc.Visible = false;
				l_color.Visible = false;
				tb_desc.Visible = false;
				tb_nome.Visible = false;
				b_color.Visible = false;
				l_layer.Visible = false;
				lb_layer.Visible = false;
				ck_entcol.Visible = false;
				b_prop.Visible = false;
				return;
			}

			l_name.Visible = true;
			l_category.Visible = true;
			l_desc.Visible = true;
			l_color.Visible = true;
			tb_desc.Visible = true;
			tb_nome.Visible = true;
			b_color.Visible = true;
			l_layer.Visible = true;
			lb_layer.Visible = true;
			ck_entcol.Visible = true;
			b_prop.Visible = true;

			#endregion

			currMat = (CDMaterial)e.Node.Tag;
			lb_layer.Items.Clear();
			// The material's own layers come first and are checked; drawing layers it lacks are
			// added next, unchecked.
			currMat.Layers.ForEach(t => { lb_layer.Items.Add(t, true); });

			#region BIM_UP_DIS (layer intersection, and assign check)
			BIM_LayersOnDraw.ForEach(t => 
				{
					bool add = true;

					if (currMat.Layers.Count() > 0)
					{
						currMat.Layers.ForEach(x =>
						{
							if (t == x)
							{
								add = false;
							}
						});
					}

					if (add)
					{
						lb_layer.Items.Add(t, false);
					}
				});

			// lb_layer is sorted, so items move as they are added; this pass sets the checks by
			// each name's final position. Example: material ["BIM_B"], drawing ["BIM_A","BIM_B"]
			// gives BIM_A unchecked, BIM_B checked.
			int idx = 0;

			foreach (string lay in lb_layer.Items)
			{
				currMat.Layers.ForEach(t => 
					{
						if (lay == t)
						{
							lb_layer.SetItemChecked(idx, true);
						}
					});

				idx++;
			}
			#endregion

			tb_nome.Text = currMat.Name;
			tb_nome.Enabled = currMat.IsEditable;
			l_category.Text = diz.TrMsg("Categoria: ") + currMat.Category;
			tb_desc.Text = currMat.Descriprion;
			tb_desc.Enabled = currMat.IsEditable;
			b_color.BackColor = currMat.Color;

            #region BIM_UP_DIS

            // Materials in the HY8 category cannot change colour at all.
            if (e.Node.Parent.Text == matManager.GetCD_HY8_Category())
            {
                ck_entcol.Enabled = false;
                b_color.Enabled = false;
            }
            else
            {
                ck_entcol.Enabled = true;
                b_color.Enabled = true;
            }

            if (currMat.ColorByEnt == true)
			{
				b_color.Enabled = false;
				ck_entcol.Checked = true;
			}
			else
			{
				ck_entcol.Checked = false;
				b_color.Enabled = e.Node.Parent.Text != matManager.GetCD_HY8_Category();
			}

			// These three categories do not use layer links, so the list is hidden for their
			// materials.
			if (e.Node.Parent.Text == matManager.GetCD_ACQ_Category() ||
				e.Node.Parent.Text == matManager.GetCD_SEW_Category() ||
				e.Node.Parent.Text == matManager.GetCD_HY8_Category())
			{
				lb_layer.Visible = false;
				l_layer.Visible = false;
			}
			else
			{
				lb_layer.Visible = true;
				l_layer.Visible = true;
			}
			#endregion

		}

		/// <summary>
		/// AfterSelect rebuilds lb_layer from currMat, so the checks for the material being left
		/// must be copied back before the new node is shown.
		/// </summary>
		void TV_Materials_BeforeSelect(object sender, TreeViewCancelEventArgs e)
		{
			if (e.Node != rootNode || e.Node.Parent != rootNode)
			{
				if (currMat != null)
				{
					currMat.Layers.Clear();
					foreach (string lay in lb_layer.CheckedItems)
						currMat.Layers.Add(lay);
				}
			}
		}

		void FormMaterials_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The last material shown has no later selection change to save its layer checks, so
			// they are saved here, and only on OK.
			if (DialogResult == DialogResult.OK)
			{
				if (TV_Materials.SelectedNode != rootNode || TV_Materials.SelectedNode.Parent != rootNode)
				{
					if (currMat != null)
					{
						currMat.Layers.Clear();
						foreach (string lay in lb_layer.CheckedItems)
							currMat.Layers.Add(lay);
					}
				}
			}
		}

		void tb_nome_Validating(object sender, CancelEventArgs e)
		{
			if (currMat != null)
			{
				// Finds the tree node of the current material so its text can follow the new name.
				foreach (TreeNode cat in TV_Materials.Nodes[0].Nodes)
				{
					foreach (TreeNode mat in cat.Nodes)
						if (mat.Tag == currMat)
						{
							// Names are compared case-insensitively within the same category,
							// ignoring the material itself; "CLS" is rejected if "cls" already
							// exists there. Cancelling keeps the focus in the box until the name
							// is changed.
							if ((from t in materials
								where t.Name.ToLower() == tb_nome.Text.ToLower() && t.Category == currMat.Category && t != currMat
								select t).ToList().Count == 0)
							{
								mat.Text = tb_nome.Text;
								currMat.Name = tb_nome.Text;
								e.Cancel = false;
							}
							else
							{
								MessageBox.Show(null, diz.TrMsg("Esiste già un materiale con questo nome in questa categoria!\nCambiare il nome."), diz.TrMsg("Attenzione"));
								e.Cancel = true;
							}
						}
				}
			}
		}

		void b_color_Click(object sender, EventArgs e)
		{
			if (currMat == null)
				return;

			colorDlg.AllowFullOpen = true;
			colorDlg.AnyColor = true;
			colorDlg.SolidColorOnly = false;
			colorDlg.FullOpen = true;
			// The dialog starts on the material's current colour; on Cancel nothing changes.
			colorDlg.Color = currMat.Color;
			if (colorDlg.ShowDialog() == DialogResult.OK)
			{
				currMat.Color = colorDlg.Color;
				b_color.BackColor = colorDlg.Color;
			}
		}

		void tb_desc_Validating(object sender, CancelEventArgs e)
		{
			if (currMat != null)
				currMat.Descriprion = tb_desc.Text;
		}

		void TV_Materials_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				// Selecting the node first runs BeforeSelect and AfterSelect, so the panel and
				// currMat match the node the menu acts on.
				TV_Materials.SelectedNode = e.Node;

				// Menu items are addressed by index in designer order: 0 add category, 1 delete
				// category, 2 add material, 3 delete material, 4 rename category, 5 add to CAD
				// materials.
				if (e.Node == rootNode)
				{
					cMStree.Items[0].Visible = true;
					cMStree.Items[1].Visible = false;
					cMStree.Items[2].Visible = false;
					cMStree.Items[3].Visible = false;
					cMStree.Items[4].Visible = false;
					cMStree.Items[5].Visible = false;
					cMStree.Show(TV_Materials, e.X, e.Y);
					return;
				}

				if (e.Node.Level == 1)
				{
					// These two categories accept new materials but cannot be deleted or renamed.
					if (e.Node.Text == matManager.GetCDStradeFerrovieCategory() ||
						e.Node.Text == matManager.GetCDRetiTecnologicheCategory())
					{
						cMStree.Items[0].Visible = false;
						cMStree.Items[1].Visible = false;
						cMStree.Items[2].Visible = true;
						cMStree.Items[3].Visible = false;
						cMStree.Items[4].Visible = false;
						cMStree.Items[5].Visible = false;
					}
					else if (e.Node.Text == matManager.GetCD_ACQ_Category() ||
							 e.Node.Text == matManager.GetCD_SEW_Category())
					{
						//Acque  e/o Fognature Materiale Layers deactivated
						return;
					}
					else
					{
						cMStree.Items[0].Visible = false;
						cMStree.Items[1].Visible = true;
						cMStree.Items[2].Visible = true;
						cMStree.Items[3].Visible = false;
						cMStree.Items[4].Visible = true;
						cMStree.Items[5].Visible = false;
					}

					cMStree.Show(TV_Materials, e.X, e.Y);
				}
				else if (e.Node.Level == 2)
				{
					// Non-editable materials get no menu at all.
					CDMaterial mat = (CDMaterial)e.Node.Tag;
					if (mat.IsEditable)
					{
						cMStree.Items[0].Visible = false;
						cMStree.Items[1].Visible = false;
						cMStree.Items[2].Visible = false;
						cMStree.Items[3].Visible = true;
						cMStree.Items[4].Visible = false;
						cMStree.Items[5].Visible = true;
						cMStree.Show(TV_Materials, e.X, e.Y);
					}
				}
			}
		}

		void aggiungiCategoriaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TV_Materials.Nodes[0].Nodes.Add(diz.TrMsg("Nuova Categoria"));
		}

		void eliminaCategoriaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TreeNode cat = TV_Materials.SelectedNode;

			DialogResult res = DialogResult.Yes;
			// Confirmation is asked only when the category still has materials; an empty one is
			// removed at once.
			if (cat.Nodes.Count > 0)
				res = MessageBox.Show(null, diz.TrMsg("Cancellando la categoria verranno cancellati anche tutti i materiali contenuti. Continuare?"),
						           diz.TrMsg("Attenzione"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
			if (res == DialogResult.Yes)
			{
				(from t in materials
				 where t.Category == cat.Text
				 select t).ToList().ForEach(t => { materials.Remove(t); });

				// The selection is moved to the root before removal, so the removed node is not
				// left selected.
				TV_Materials.SelectedNode = rootNode;
				TV_Materials.Nodes.Remove(cat);
			}
		}

		void aggiungiMaterialeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TreeNode cat = TV_Materials.SelectedNode;

			// The new material takes its category from the node text. The name is not checked
			// here; duplicates are caught only when it is edited in tb_nome.
			TreeNode node = cat.Nodes.Add(diz.TrMsg("Nuovo Materiale"));
			CDMaterial mat = new CDMaterial(diz.TrMsg("Nuovo Materiale"), cat.Text, "", Color.Black, true);
			node.Tag = mat;
			materials.Add(mat);
		}

		void eliminaMaterialeToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TreeNode mat = TV_Materials.SelectedNode;

			if (MessageBox.Show(null, diz.TrMsg("Eliminare veramente il materiale?"), diz.TrMsg("Attenzione"), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
			{
				CDMaterial material = (CDMaterial)mat.Tag;
				materials.Remove(material);

				// The selection moves to the category first; BeforeSelect then writes the layer
				// checks into the material being deleted, which is already out of the list.
				TV_Materials.SelectedNode = mat.Parent;
				TV_Materials.Nodes.Remove(mat);
			}
		}

		void rinominaCategoriaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TreeNode cat = TV_Materials.SelectedNode;
			prevCategoryName = cat.Text;
			// Label editing is enabled only for this one edit and turned off again in
			// AfterLabelEdit.
			TV_Materials.LabelEdit = true;
			cat.BeginEdit();
		}

		void TV_Materials_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			bool clash = false;
			foreach (TreeNode node in TV_Materials.Nodes[0].Nodes)
			{
				// The compared set includes the edited node, whose Text still holds the old name
				// during this event.
				if (node.Text == e.Label)
				{
					MessageBox.Show(null, diz.TrMsg("Categoria già esistente!"), "CIVIL Design");
					e.Node.Text = prevCategoryName;
					clash = true;
				}
			}
			// Label is null when the edit was cancelled, and then no material is moved.
			if (!clash && e.Label != null)
			{
				(from t in materials
				 where t.Category == prevCategoryName
				 select t).ToList().ForEach(t => { t.Category = e.Label; });
			}
			TV_Materials.LabelEdit = false;
		}

		void tb_nome_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter applies the name at once; the Cancel result of the validation is ignored here.
			if (e.KeyCode == Keys.Enter)
				tb_nome_Validating(sender, new CancelEventArgs());
		}

		void aggiungiAiMaterialiCADDelDisegnoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// A return of -1 means a CAD material with this name already exists in the drawing, 0
			// means creation failed, and any other value is reported as success.
			int ret = CADFactory.GetModelingUtils().AddMaterial(currMat.Name, currMat.Descriprion, currMat.ColorRED, currMat.ColorGREEN, currMat.ColorBLUE, -1, -1, -1);
			if (ret == -1)
				MessageBox.Show(null, diz.TrMsg("Esiste già un materiale CAD con questo nome nel disegno!"), diz.TrMsg("Attenzione"));
			else
			{
				if (ret == 0)
					MessageBox.Show(null, diz.TrMsg("Problemi durante la creazione del materiale CAD"), diz.TrMsg("Attenzione"));
				else
					MessageBox.Show(null, diz.TrMsg("Materiale CAD creato e aggiunto al disegno corrente!"), "CIVIL Design");
			}
		}

		void b_help_Click(object sender, EventArgs e)
		{
			// The help page is passed as a quoted argument made of the program path, a '|' and the
			// page file name.
			string path = "\"" + CDProjectManager.Utils().GetCDPath() + "|Comando_Gestione_materiali_di_CIVIL_Design_cdbimmat_.htm\"";
			try
			{
				System.Diagnostics.Process.Start(CDProjectManager.Utils().GetCDPath() + "cdhelp.exe", path);
			}
			catch
			{
			}
		}

		// BIM_UP_DIS
		void ck_entcol_CheckedChanged(object sender, EventArgs e)
		{
			if (ck_entcol.Checked == true)
			{
				b_color.Enabled = false;
			}
			else
			{
				b_color.Enabled = true;
			}

			// Also runs when AfterSelect sets Checked, so currMat must already be the newly
			// selected material there.
			currMat.ColorByEnt = ck_entcol.Checked;
		}

		// BIM_UP_DIS
		void b_prop_Click(object sender, EventArgs e)
		{
			if (currMat == null)
				return;

			// The properties dialog edits currMat directly and is modal, so no other material can
			// be selected meanwhile.
			FormProperties p = new FormProperties(currMat, diz);
			p.ShowDialog();
		}

		#endregion

		#region --- PRIVATE METHODS ---

		void LoadBIMLayers()
		{
			// BIM_UP_DIS
			ITableUtilsMgd tableUtils = CADFactory.GetTableUtils();
			CADDatoArrayMgd layerList = new CADDatoArrayMgd();

			tableUtils.FindLayerNamesByNamePrefix("BIM_", layerList, null);

			foreach (CADDatoArrayMgd.CADDato layer in layerList)
			{
				string layName = layer.GetStringa();

				// Layers starting with these two prefixes are left out of the choices.
				if (layName.StartsWith("BIM_CULVERT3D") ||
					layName.StartsWith("BIM_SEWER3D"))
				{
					continue;
				}

				BIM_LayersOnDraw.Add(layName);
			}
		}

		void LoadTreeViewMaterials()
		{
			rootNode = TV_Materials.Nodes.Add(diz.TrMsg("Categorie"));
			// ToLookup groups materials by category in order of first appearance; each group
			// becomes one category node.
			foreach (var item in materials.ToLookup(t => t.Category).ToList())
			{
				TreeNode cat = TV_Materials.Nodes[0].Nodes.Add(item.Key);
				if (cat.Text == matManager.GetCDStradeFerrovieCategory() ||
				    cat.Text == matManager.GetCDRetiTecnologicheCategory() ||
				    cat.Text == matManager.GetCD_ACQ_Category() ||
				    cat.Text == matManager.GetCD_SEW_Category() ||
				    cat.Text == matManager.GetCD_HY8_Category())
				{
					// All five built-in categories are shown in blue; the three besides
					// roads/railways and technological networks are also italic.
					if(cat.Text != matManager.GetCDStradeFerrovieCategory() && cat.Text != matManager.GetCDRetiTecnologicheCategory())
						cat.NodeFont = new System.Drawing.Font(TV_Materials.Font, System.Drawing.FontStyle.Italic);
					cat.ForeColor = Color.Blue;
				}
				// Materials are sorted by name inside each category, and each node keeps its
				// CDMaterial in Tag.
				List<CDMaterial> l = (from t in item
					select t).ToList().OrderBy(t => t.Name).ToList();
				foreach (CDMaterial mat in l)
					cat.Nodes.Add(mat.Name).Tag = mat;
			}
			// Expanding everything and then collapsing each category leaves the root open and the
			// categories closed.
			TV_Materials.ExpandAll();
			foreach (TreeNode node in TV_Materials.Nodes[0].Nodes)
				node.Collapse();
		}

		#endregion
	}
}
