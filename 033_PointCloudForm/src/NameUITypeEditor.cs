/*
 * Property grid editor for Registration that branches on the property name. For Register_fullpath
 * it picks an XML file and stores its folder, for Register_name it copies the value onto the
 * selected tree node, and any other property passes through unchanged.
 */
using System;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;

namespace PointCloudForm
{
	/// <summary>
	/// Summary description for NameUITypeEditor.
	/// </summary>
	public class NameUITypeEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if(context.PropertyDescriptor.Name == "Register_fullpath")
			{
				string initPath = ((Registration)context.Instance).Register_fullpath;
				IWindowsFormsEditorService fwes = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

				if(fwes == null)
					return value;

				OpenFileDialog ofd = new OpenFileDialog();
				//not important
				ofd.Filter = "XML Files (*.xml)|*.XML";
				ofd.CheckFileExists = false;

				// (!!! important)
				if(value != null)
				{
					ofd.InitialDirectory = initPath;					
					ofd.FileName = (string)value;
				}

				if(ofd.ShowDialog() == DialogResult.OK)
				{
					string path = ofd.FileName;
					string file = path.Substring(path.LastIndexOf('\\'));
					file = file.Remove(0,1);
					// For C:\reg\run1.xml, the folder C:\reg goes to Register_fullpath and the
					// returned value becomes run1, with the last four characters dropped.
					path = path.Remove(path.LastIndexOf('\\'), (file.Length+1));

					((Registration)context.Instance).Register_fullpath = path;

					//name
					value = file.Substring(0, file.Length - 4);
				}
		
			}else if(context.PropertyDescriptor.Name == "Register_name")
			{

				// The node is renamed only when a tree view is attached, because the parameterless
				// Registration constructor leaves Treeview null.
				if(((Registration)context.Instance).Treeview != null)
				{
					((Registration)context.Instance).Treeview.SelectedNode.Text = (string)value;								
				}
			}

			return value;
		}
	}
}
