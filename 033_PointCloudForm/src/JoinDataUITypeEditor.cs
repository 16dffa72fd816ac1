/*
 * Property grid editor that opens JoinDataForm modally on the JoinData being edited and returns
 * the original value, so any change must be made on that instance.
 */
using System;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;

namespace PointCloudForm
{
	/// <summary>
	/// Summary description for JoinDataUITypeEditor.
	/// </summary>
	public class JoinDataUITypeEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			JoinDataForm jdf = new JoinDataForm((JoinData)context.Instance);
			jdf.ShowDialog();
			return value;
		}
	}
}
