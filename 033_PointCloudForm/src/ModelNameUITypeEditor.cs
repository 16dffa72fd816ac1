/*
 * Property grid editor that lets the user pick a point cloud file and splits its path into the
 * JoinData's Modelpath, ModelName and Extension. It also remembers the chosen folder and filter in
 * application settings.
 */
using System;
using System.IO;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;

namespace PointCloudForm
{
	/// <summary>
	/// Summary description for ModelNameUITypeEditor.
	/// </summary>
	public class ModelNameUITypeEditor : UITypeEditor
	{
		private JoinData _joindata;

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			_joindata = (JoinData)context.Instance;
			
			IWindowsFormsEditorService fwes = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

			if(fwes == null)
				return value;

			OpenFileDialog ofd = new OpenFileDialog();

			ofd.Filter = Util.Formatfilter;
			ofd.CheckFileExists = false;

			// (!!! important)
			if(value != null)
			{
				ofd.InitialDirectory = _joindata.Modelpath;

				//if empty use the last used folder (!!important)
				if(ofd.InitialDirectory.Length == 0)
				{
					ofd.InitialDirectory = Properties.Settings.Default.last_folder;
				}

				ofd.FileName = (string)value;
			}

			//readsetting options
			ofd.FilterIndex = Properties.Settings.Default.pc_filetype;

			if(ofd.ShowDialog() == DialogResult.OK)
			{
				string path = ofd.FileName;

				_joindata.Extension = Path.GetExtension(path);
				_joindata.Extension = _joindata.Extension.TrimStart('.');
				// Trace for C:\data\scan.xyz: file becomes \scan.xyz, and Remove(0,1) gives
				// scan.xyz. Removing 9 characters at the last backslash leaves C:\data, so
				// ModelName gets scan and Extension gets xyz.
				string file = path.Substring(path.LastIndexOf('\\'));
				
				//save last used folder in core settings (!! important) 
				Properties.Settings.Default.last_folder = Path.GetDirectoryName(path);
				//save last found filter
				Properties.Settings.Default.pc_filetype = ofd.FilterIndex;
				//save in core
				Properties.Settings.Default.Save();

				file = file.Remove(0,1);
				path = path.Remove(path.LastIndexOf('\\'), (file.Length+1));

				_joindata.Modelpath = path;
				_joindata.ModelName = file.Substring(0, file.Length - 4);
			}

			// Runs whether or not the dialog was accepted, setting the selected tree node's text
			// to NodeName.
			_joindata.Treeview.SelectedNode.Text = _joindata.NodeName;

			return value;
		}
	}
}
