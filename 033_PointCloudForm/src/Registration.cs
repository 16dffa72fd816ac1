/*
 * Root object of a saved registration: XmlSerializer writes it as the Registration element in the
 * PointCloudForm namespace, with its JoinData entries under PcDatas. Only the name, the folder and
 * the entry list are saved. The property grids, the tree view and the HasValidData and IsModified
 * flags are XmlIgnore and must be reattached after loading. UIListBoxEditor reads Jdata_propgrid
 * and Ptdata_propgrid to show a chosen JoinData and clear the point grid, while NameUITypeEditor
 * uses Treeview to rename the selected node.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Drawing.Design;
using System.Collections;

namespace PointCloudForm
{
	/// <summary>
	/// Summary description for Registration.
	/// </summary>
	/// 
	[XmlRoot("Registration", Namespace = "PointCloudForm", IsNullable = false)]
	public class Registration
	{
		private System.Collections.ArrayList _pcDatas = new System.Collections.ArrayList();

		private string _register_name = "";
		/// <summary>
		/// Has no initializer, so Register_fullpath stays null until it is set, unlike the empty
		/// default name.
		/// </summary>
		private string _register_fullpath;
		
		private PropertyGrid _jdata_propgrid;
		private PropertyGrid _ptdata_propgrid;

		private bool _hasValidData;
		private bool _isModified;
		/// <summary>
		/// Static, so every construction replaces the single translation dictionary that all
		/// instances share.
		/// </summary>
		private static Quatania.CDTranslatorMgd.IDizionarioMgd _diz;

		private TreeView _treeview;
		
		/// <summary>
		/// XmlSerializer uses this constructor on load; it leaves Treeview null and the name empty.
		/// </summary>
		public Registration()
		{
			_diz = (Quatania.CDTranslatorMgd.IDizionarioMgd)Quatania.CDTranslatorMgd.IDizionarioFactoryMgd.getFactory().getDizionario("pointcloudinterface.dll");
		}
		
		public Registration(TreeView tv)
		{
			this.Treeview = tv;
			_diz = (Quatania.CDTranslatorMgd.IDizionarioMgd)Quatania.CDTranslatorMgd.IDizionarioFactoryMgd.getFactory().getDizionario("pointcloudinterface.dll");
			this._register_name = _diz.TrMsg("Nuova registrazione");
		}

		/// <summary>
		/// Data node.
		/// </summary>
		[XmlArray("PcDatas"), XmlArrayItem("JoinData", typeof(JoinData))]
		[Browsable(false)]
		public System.Collections.ArrayList PcDatas
		{
			// XmlArrayItem with typeof(JoinData) tells the serializer the element type of this
			// untyped ArrayList.
			get{return _pcDatas;}
			set{_pcDatas = value;}
		}


#region property grid setup

		/// <summary>
		/// (!!!propertygridproperty)
		/// </summary>
		[CategoryAttribute("\t\tDati registrazione")]
		[DescriptionAttribute("Nome della registrazione")]
		[DisplayName("Nome")]
		[ReadOnly(true)]
		public string Register_name 
		{
			get
			{
				return this._register_name;
			}
			set
			{
				this._register_name = value;
			}
		}

		/// <summary>
		/// (!!!propertygridproperty)
		/// </summary>
		[CategoryAttribute("\t\tDati registrazione")]
		[DescriptionAttribute("Folder di salvataggio della registrazione")]
		[DisplayName("Cartella")]
		[ReadOnly(true)]
		public string Register_fullpath 
		{
			get
			{
				return this._register_fullpath;
			}
			set
			{
				this._register_fullpath = value;
			}
		}


		/// <summary>
		/// (!!!propertygridproperty)
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		public PropertyGrid Jdata_propgrid
		{
			get
			{
				return this._jdata_propgrid;
			}
			set
			{
				this._jdata_propgrid = value;
			}
		}

		/// <summary>
		/// (!!!propertygridproperty)
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		public PropertyGrid Ptdata_propgrid
		{
			get
			{
				return this._ptdata_propgrid;
			}
			set
			{
				this._ptdata_propgrid = value;
			}
		}
		
		[XmlIgnore]
		[Browsable(false)]
		public bool HasValidData
		{
			get
			{
				return this._hasValidData;
			}
			set{this._hasValidData = value;}
		}

		[XmlIgnore]
		[Browsable(false)]
		public bool IsModified
		{
			get{return this._isModified;}
			set{this._isModified = value;}
		}

		[XmlIgnore]
		[Browsable(false)]
		public TreeView Treeview
		{
			get{return this._treeview;}
			set{this._treeview = value;}
		}
#endregion
	}
}
