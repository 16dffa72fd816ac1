/*
 * Sets up the form's defaults for coordinate system, geoid and file dialog filters according to
 * the interpolation kind. On load it either writes those defaults into a new settings file or
 * reads the saved values back from it. The grid size text, such as "17x17", is parsed into
 * gridDimension and maxIndex in two places: on load and whenever the grid combo changes. Closing
 * asks both background workers to cancel under syncLock, then zooms and releases resources. The
 * two request methods call selection routines that fill StringBuilder buffers, and copy the
 * results into the form's fields only when the routine returns nonzero.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Quatania.GenericDatoMgd;
using Quatania.CADFactoryMgd;

namespace geimp
{
	public partial class GpsImgForm : System.Windows.Forms.Form
	{
		private void OnFormLoad(object s, EventArgs e)
		{
			// Captured before the height is reduced by the point grid's height further down.
			originalHeight = Height;
			cdPath = CADFactory.GetGeneralUtils().GetCDPath();
			// The ini name is appended directly to cdPath, with no separator added in between.
			OutputFilePath = cdPath + AppCaption + ".ini";
			geoidSourceName = "";
			SourceCoordinateSystem = new StringBuilder("WGS84", 64);
			egmBuffer = new StringBuilder("EGM96", 500);
			geoidCode = 0;
			defaultIndex = 2;
			gridComboBox.SelectedIndex = 0;
			workDone = false;
			interpolationMode = InterpolationKindForLanguage();
			ErrorDetailText = translator.TrMsg("E' possibile proseguire normalmente il proprio lavoro.");
			completionMessage = translator.TrMsg("Operazione completata");
			// Outside Italian mode the defaults are WGS84-UTM with English filter labels. Italian
			// mode uses the Gauss-Boaga east zone with Italian labels.
			if (interpolationMode != InterpolationKind.Italian)
			{
				datumName = "WGS84-UTM";
				lastFileName = "WGS84,UTM";
				defaultSysName = "EGM96 geoid";
				defaultDtmGrid = egmBuffer.ToString();
				imageSaveDialog.Filter = "JPEG files(*.jpg)|*.jpg";
				kmlDialog.Filter = "KML files(*.kml)|*.kml";
				imageOpenDialog.Filter = "File JPEG(*.jpg)|*.jpg|File PNG(*.png)|*.png|24 bit Bitmap(*.bmp)| *.bmp";
			}
			else
			{
				datumName = "ITALY-E";
				lastFileName = "Italy, Gauss-Boaga, Fuso Est";
				defaultSysName = "geoide EGM96";
				defaultDtmGrid = egmBuffer.ToString();
				imageSaveDialog.Filter = "File JPEG(*.jpg)|*.jpg";
				kmlDialog.Filter = "File KML(*.kml)|*.kml";
				imageOpenDialog.Filter = "File JPEG(*.jpg)|*.jpg|File PNG(*.png)|*.png|24 bit Bitmap(*.bmp)| *.bmp";
			}

			// When no settings file exists yet, the defaults chosen above become the stored
			// values.
			if (!File.Exists(OutputFilePath))
			{
				LastSavePath = cdPath.Trim('\\');
				KmlPath = LastSavePath;
				TargetCoordinateSystem = new StringBuilder(datumName, 64);
				LocSysDescription = lastFileName;
				GeoidOutput = defaultDtmGrid;
				GeoidDescription = defaultSysName;
				UnitCode = defaultIndex;
				LastDtmGrid = (string)gridComboBox.Items[0];
				// The size comes from the text before the last 'x': for "13x13", LastIndexOf gives
				// 2, Substring(0, 2) is "13", so gridDimension is 13 and maxIndex is 12.
				gridDimension = int.Parse(LastDtmGrid.Substring(0, LastDtmGrid.LastIndexOf('x')));
				maxIndex = gridDimension - 1;
				// The stream is closed as soon as the file is created, so WriteReportFile can then
				// open and fill it.
				using (FileStream stream = File.Create(OutputFilePath))
				{
				}
				WriteReportFile(OutputFilePath, LastSavePath, TargetCoordinateSystem.ToString(), LocSysDescription, KmlPath, GeoidOutput, GeoidDescription, UnitCode.ToString(), LastDtmGrid);
			}
			else
			{
				string targetSystem = null;
				ReadGridInfo(OutputFilePath, out LastSavePath, out targetSystem, out LocSysDescription, out KmlPath, out GeoidOutput, out GeoidDescription, out UnitCode, out LastDtmGrid);
				TargetCoordinateSystem = new StringBuilder(targetSystem, 64);
				// An empty saved value would make LastIndexOf return -1 and Substring fail, so
				// "9x9" is used instead.
				if (LastDtmGrid == "")
				{
					LastDtmGrid = "9x9";
				}
				gridDimension = int.Parse(LastDtmGrid.Substring(0, LastDtmGrid.LastIndexOf('x')));
				maxIndex = gridDimension - 1;
				// The change handler is attached only at the end of load, so setting SelectedIndex
				// here does not re-run OnGridSelectionChanged. Unrecognised text selects the first
				// entry.
				switch (LastDtmGrid)
				{
					case "9x9":
						gridComboBox.SelectedIndex = 0;
						break;
					case "13x13":
						gridComboBox.SelectedIndex = 1;
						break;
					case "17x17":
						gridComboBox.SelectedIndex = 2;
						break;
					case "25x25":
						gridComboBox.SelectedIndex = 3;
						break;
					case "33x33":
						gridComboBox.SelectedIndex = 4;
						break;
					case "49x49":
						gridComboBox.SelectedIndex = 5;
						break;
					default:
						gridComboBox.SelectedIndex = 0;
						break;
				}
			}
			systemTextBox.Text = LocSysDescription;
			geoidTextBox.Text = GeoidDescription;

			pointGrid.Rows.Clear();
			pointGrid.Refresh();
			// One row is added for each of the three corners labelled below: bottom left, bottom
			// right and top left.
			for (int row = 0; row <= 2; row++)
			{
				pointGrid.Rows.Add();
			}
			pointGrid[pointColumn.Index, 0].Value = translator.TrMsg("Vertice in basso a sinistra");
			pointGrid[pointColumn.Index, 1].Value = translator.TrMsg("Vertice in basso a destra");
			pointGrid[pointColumn.Index, 2].Value = translator.TrMsg("Vertice in alto a sinistra");
			// The form starts shorter by the grid's height, while originalHeight keeps the full
			// value.
			Height -= pointGrid.Height;
			this.Resize += new System.EventHandler(UpdateLayoutColumns);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
			gridComboBox.SelectedIndexChanged += new EventHandler(OnGridSelectionChanged);
			LoadTrasLibs();
		}

		private void OnFormClosing(object sender, FormClosingEventArgs e)
		{
			// CancelAsync only requests cancellation; each worker has to notice the request and
			// stop on its own.
			lock (syncLock)
			{
				if (dtmWorker.IsBusy)
				{
					statusLabel.Text = translator.TrMsg("Attendere...annullamento operazione in corso");
					dtmWorker.CancelAsync();
				}
				if (Worker.IsBusy)
				{
					statusLabel.Text = translator.TrMsg("Attendere...annullamento operazione in corso");
					Worker.CancelAsync();
				}
			}
			CADFactory.GetGeneralUtils().Zoom((Point3DMgd)null, (Point3DMgd)null, "_e");
			LiberaTutto();
		}

		private void OnGridSelectionChanged(object sender, System.EventArgs e)
		{
			// Uses the same parsing as on load, so gridDimension and maxIndex follow the newly
			// chosen size.
			LastDtmGrid = (string)gridComboBox.Items[gridComboBox.SelectedIndex];
			gridDimension = int.Parse(LastDtmGrid.Substring(0, LastDtmGrid.LastIndexOf('x')));
			maxIndex = gridDimension - 1;
		}

        /// <summary>
        /// Richiede la scelta del sistema di coordinate di destinazione
        /// </summary>
        /// <returns></returns>
        public bool requestSystemCoord()
        {
            StringBuilder code = new StringBuilder("", 20);
            StringBuilder description = new StringBuilder("", 500);
            StringBuilder projectionCode = new StringBuilder("", 10);
            // A zero return leaves TargetCoordinateSystem and LocSysDescription unchanged.
            if (InizializzaDesc(code, description, projectionCode) == 0)
            {
                return false;
            }
            TargetCoordinateSystem = new StringBuilder(code.ToString() ?? "", 64);
            LocSysDescription = description.ToString();
            return true;
        }

        /// <summary>
        /// Richiede la scelta del sistema di quote (geoide) di destinazione
        /// </summary>
        /// <returns></returns>
        public bool requestGeoid()
        {
            StringBuilder description = new StringBuilder("", 500);
            StringBuilder code = new StringBuilder("", 20);
            int unit = 0;
            int interpolation = 0;
            StringBuilder gridName = new StringBuilder("", 300);
            StringBuilder message = new StringBuilder("", 300);
            bool valid = false;
            // Keeps asking until the chosen code is neither "WGS84" nor "LOC". A zero return on
            // any pass exits without touching the stored geoid fields.
            while (!valid)
            {
                if (gestioneQuote(description, code, ref unit, gridName, ref interpolation, message) == 0)
                {
                    return false;
                }
                if (code.ToString() == "WGS84" || code.ToString() == "LOC")
                {
                    MessageBox.Show(translator.TrMsg("Geoide selezionato non corretto. Selezionare un altro Geoide di destinazione"), translator.TrMsg("Selezione del Geoide destinazione"));
                }
                else
                {
                    valid = true;
                }
            }
            GeoidOutput = code == null ? "" : code.ToString();
            GeoidDescription = description == null ? "" : description.ToString();
            geoidSourceName = gridName == null ? "" : gridName.ToString();
            // geoidCode takes the interpolation value that gestioneQuote filled in, and UnitCode
            // takes the unit it returned.
            geoidCode = interpolation;
            UnitCode = unit;
            return true;
        }
    }
}
