/*
 * Runs one placement job for the mode string "image", "DTM" or "image + DTM" and then writes a
 * text report. The DTM modes first require Google Earth to be running. Every mode loads the
 * transformation libraries. The three stored points are moved from the source to the target
 * coordinate system, written back into the form's point fields, and used to insert the image. The
 * DTM modes then run Worker in the background and read LastInsertResult. Failures show a message
 * and return early; success writes the report through WriteReportFile.
 */
namespace geimp;
using System.IO;
using System.Windows.Forms;

public partial class GpsImgForm : Form
{
	/// <summary>
	/// Handles the "image", "DTM" and "image + DTM" modes; plain "DTM" inserts no image.
	/// </summary>
	void RunProcess(string s)
	{
		double z;
		Point3D first, middle, last;
		Point3D[] points;
		bool? result;
		if (s == "DTM" || s == "image + DTM")
		{
			GoogleEarthDetector detector = new GoogleEarthDetector();
			if (detector.IsGoogleEarthRunning == false)
			{
				statusLabel.Text = "";
				StatusProgressBar.Visible = false;
				Application.DoEvents();
				System.Windows.Forms.MessageBox.Show(translator.TrMsg("Google Earth non e' in esecuzione.") + "\n" + translator.TrMsg("Si prega di avviare Google Earth."), AppCaption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				StartButton.Enabled = true;
				return;
			}
		}
		if (LoadTrasLibs() != 1)
			return;
		// Any string other than the three known modes returns right after this check, once the
		// libraries are loaded.
		if (s == "image + DTM" || s == "DTM")
		{
			StatusProgressBar.Visible = true;
			statusLabel.Text = translator.TrMsg("Attendere...inserimento immagine in corso");
			Application.DoEvents();
		}
		else if (s != "image")
			return;
		// All three points start at height zero; the transformation may give them a new Z, which
		// is kept in PointZ, MidPointZ and ExtraPointZ.
		z = 0d;
		first = default(Point3D);
		first.val_X = PointX;
		first.val_Y = PointY;
		first.val_Z = z;
		middle = default(Point3D);
		middle.val_X = MidPointX;
		middle.val_Y = MidPointY;
		middle.val_Z = z;
		last = default(Point3D);
		last.val_X = ExtraPointX;
		last.val_Y = ExtraPointY;
		last.val_Z = z;
		// The order first, middle, last must match the indexes 0, 1 and 2 that are read back after
		// the transformation.
		points = new Point3D[] { first, middle, last };
		// Plain DTM skips both the transformation and the image insertion, and counts as a success
		// so that the DTM step still runs.
		if (s == "DTM")
			result = true;
		else if (TrasformaPtArray(SourceCoordinateSystem, TargetCoordinateSystem, 3, points) != 0)
		{
			// Point3D is a value type, so the locals are copies; the transformed values must be
			// read back from the array.
			first = points[0];
			middle = points[1];
			last = points[2];
			PointX = first.val_X;
			PointY = first.val_Y;
			PointZ = first.val_Z;
			MidPointX = middle.val_X;
			MidPointY = middle.val_Y;
			MidPointZ = middle.val_Z;
			ExtraPointX = last.val_X;
			ExtraPointY = last.val_Y;
			ExtraPointZ = last.val_Z;
			result = InsertImage3Points(ImagePath, DtmFilePath, PointX, PointY, MidPointX, MidPointY, ExtraPointX, ExtraPointY);
		}
		else
			result = false;
		if (s == "image")
		{
			// result always has a value here, because every branch above assigns true or false.
			if (result.Value == false)
			{
				System.Windows.Forms.MessageBox.Show(translator.TrMsg("Inserimento immagine fallito."), AppCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				ImageCheckBox.Enabled = true;
				StartButton.Enabled = true;
				CreateDtmButton.Enabled = true;
				LiberaTutto();
				return;
			}
			// A successful image-only run disables DTM creation and clears the image check box.
			CreateDtmButton.Enabled = false;
			ImageCheckBox.Checked = false;
			StartButton.Enabled = true;
		}
		else
		{
			if (result.Value == false)
			{
				statusLabel.Text = "";
				StatusProgressBar.Visible = false;
				Application.DoEvents();
				System.Windows.Forms.MessageBox.Show(translator.TrMsg("Inserimento fallito. Inserimento immagine non completato."), AppCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				ImageCheckBox.Enabled = true;
				StartButton.Enabled = true;
				CreateDtmButton.Enabled = true;
				LiberaTutto();
				return;
			}
			statusLabel.Text = translator.TrMsg("Attendere...creazione DTM in corso");
			Worker.RunWorkerAsync();
			// Pumping the message loop keeps the form responsive while the worker runs;
			// LastInsertResult is read only once Worker is no longer busy.
			while (Worker.IsBusy)
				Application.DoEvents();
			result = LastInsertResult;
			if (result.Value == false)
			{
				System.Windows.Forms.MessageBox.Show(translator.TrMsg("Inserimento fallito. Creazione DTM non riuscita."), AppCaption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				StatusProgressBar.Visible = false;
				Application.DoEvents();
				return;
			}
		}
		// The report records the target coordinate system and unit as text, together with the
		// geoid and DTM grid details.
		WriteReportFile(OutputFilePath, LastSavePath, TargetCoordinateSystem.ToString(), LocSysDescription, KmlPath, GeoidOutput, GeoidDescription, UnitCode.ToString(), LastDtmGrid);
		statusLabel.Text = "";
		StatusProgressBar.Visible = false;
		Application.DoEvents();
		System.Windows.Forms.MessageBox.Show(translator.TrMsg("Inserimento completato."), AppCaption);
	}
	void WriteReportFile(string path, string lastSavePath, string locSys, string locSysDescription, string kmlPath, string geoidOutput, string geoidDescription, string unit, string lastDtmGrid)
	{
		string message;
		try
		{
			// Passing false overwrites any existing report instead of appending to it.
			using (StreamWriter writer = new StreamWriter(path, false))
			{
				writer.WriteLine("lastSavePath: " + lastSavePath);
				writer.WriteLine("locsys: " + locSys);
				writer.WriteLine("locsysDesc: " + locSysDescription);
				writer.WriteLine("kmlPath: " + kmlPath);
				writer.WriteLine("geoid out: " + geoidOutput);
				writer.WriteLine("geoid desc: " + geoidDescription);
				writer.WriteLine("unit: " + unit);
				writer.WriteLine("lastDTMgrid: " + lastDtmGrid);
				writer.Flush();
				writer.Close();
			}
		}
		catch
		{
			message = translator.TrMsg("Errore in fase di scrittura del file:");
			System.Windows.Forms.MessageBox.Show(message + " " + OutputFilePath + "\n" + ErrorDetailText, AppCaption);
		}
	}
}
