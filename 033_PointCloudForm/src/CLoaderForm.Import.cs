/*
 * Handles the import button. It asks for a point-cloud file, checks its format from the chosen
 * path, and stores the folder, filter index and save-on-load choice in the user settings. Then it
 * runs the modal import window, first giving it what the format needs: the Dizf object for zfs,
 * one import data format for fls, or a list holding one for e57.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Dizfs_namespaceMgd;
using PointCloudManager;

namespace PointCloudForm
{
	public partial class CLoaderForm
	{
		// Importa un file di nuvola punti (xyz, ply, zfs, las, laz, fls, e57, asc) nel thread di caricamento
		private void button_LoadAsciiFile_Click(object sender, System.EventArgs e)
		{
			OpenFileDialog openFile = new OpenFileDialog();
			openFile.Filter = Util.Formatfilter;
			openFile.CheckFileExists = true;
			openFile.FilterIndex = PointCloudForm.Properties.Settings.Default.pc_filetype;
			openFile.InitialDirectory = PointCloudForm.Properties.Settings.Default.last_folder;
			if (openFile.ShowDialog() != DialogResult.OK)
				return;

			string ext = "";
			FormatType format = FormatType.none;
			// A false result stops here, before any setting is saved or the import window is made.
			if (!Util.SelectFormat2(openFile.FileName, ref ext, ref format))
			{
				MessageBox.Show(diz.TrMsg("Formato non supportato"), diz.TrMsg("Manager Modelli"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			string fileName = Path.GetFileName(openFile.FileName);
			lastOpenFilePath = Path.GetDirectoryName(openFile.FileName);
			PointCloudForm.Properties.Settings.Default.last_folder = lastOpenFilePath;
			PointCloudForm.Properties.Settings.Default.pc_filetype = openFile.FilterIndex;
			PointCloudForm.Properties.Settings.Default.check_SaveBpcOnLoad = save_bpcOnLoad;
			PointCloudForm.Properties.Settings.Default.Save();

			CLoaderThreadForm importForm = new CLoaderThreadForm(lastOpenFilePath, fileName, save_bpcOnLoad, format);
			if (format == FormatType.zfs)
				importForm.SetIdzf(IDizfFactoryMgd.getFactory().getDizf());
			else if (format == FormatType.fls)
				importForm.SetDataFormat(new PCDataFormatMgd { _inImport = 1 });
			else if (format == FormatType.e57)
				importForm.SetDataFormatE57(new List<PCDataFormatMgd> { new PCDataFormatMgd { _inImport = 1 } });
			// ShowDialog does not dispose the form, so it is disposed explicitly once the import
			// window closes.
			importForm.ShowDialog(this);
			importForm.Dispose();
		}
	}
}
