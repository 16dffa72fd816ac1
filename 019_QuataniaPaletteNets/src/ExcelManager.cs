/*
 * Builds an Excel workbook listing a network's nodes and links, one worksheet each, and opens it
 * in the default program. Export asks the user for a file path. CreateXLSX then runs CreateStyles,
 * CreateHeader and CreateBody in that order on the shared SLDocument, saves the file and launches
 * it. CreateHeader records the last used column of each sheet in fields, and CreateBody reads them
 * when sizing columns. Sheets are created and later selected by the same translated names. Numbers
 * are written with the decimal count from netman.Settings.NumDec.
 */
using DocumentFormat.OpenXml.Spreadsheet;
using SpreadsheetLight;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using Color = System.Drawing.Color;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Quatania.PaletteNets
{
    public class ExcelManager
    {
        /// <summary>
        /// Supplies Settings.NumDec, which sets the decimal count of every numeric cell.
        /// </summary>
        CdNetManager netman;
        /// <summary>
        /// The network being exported; if it is null, Export does nothing.
        /// </summary>
        CdNet net;

        /// <summary>
        /// Translates every sheet name, header and fixed label, so sheets are looked up by the same
        /// translated names they were created with.
        /// </summary>
        TranslationManager diz;

        /// <summary>
        /// Workbook shared by the Create methods; created anew on each CreateXLSX call.
        /// </summary>
        SLDocument xlsx;
        SLStyle headerStyle;
        SLStyle bodyStyle;
        /// <summary>
        /// Copy of bodyStyle with a fixed-decimal number format; it is built in CreateStyles.
        /// </summary>
        SLStyle bodyStyleNumber;

        /// <summary>
        /// Last header column of the NODI sheet, set by CreateHeader and used by CreateBody to
        /// auto-fit the columns.
        /// </summary>
        int colNodi = 0;
        int colRami = 0;

        public ExcelManager() { }

        public ExcelManager(CdNetManager _netman, CdNet _net, TranslationManager _diz)
        {
            netman = _netman;
            net = _net;
            diz = _diz;
        }

        public void Export()
        {
            // With no manager, there are no settings for the number format, so the export stops
            // here.
            if (netman is null)
            {
                MessageBox.Show(null, diz.TrMsg("Errore interno!"), "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            //Utente seleziona una rete?
            if (net != null)
            {
                System.Windows.Forms.SaveFileDialog saveFileDialog = new System.Windows.Forms.SaveFileDialog();
                saveFileDialog.Title = diz.TrMsg("Esportazione abaco rete ") + net.Nome;
                saveFileDialog.FileName = diz.TrMsg("Abaco-") + net.Nome + ".xlsx";
                saveFileDialog.Filter = "Excel file (*.xlsx)|*.xlsx";
                saveFileDialog.RestoreDirectory = true;

                // Only a confirmed dialog writes a file; cancelling leaves everything untouched.
                if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    CreateXLSX(saveFileDialog.FileName);
                }
            }
        }

        private void CreateXLSX(string file)
        {
            try
            {
                // A fresh document per export, so styles and cells from an earlier run are not
                // carried over.
                xlsx = new SLDocument();
                xlsx.RenameWorksheet(SLDocument.DefaultFirstSheetName, diz.TrMsg("NODI"));
                xlsx.AddWorksheet(diz.TrMsg("RAMI"));

                // Styles must exist before CreateHeader and CreateBody apply them, and
                // CreateHeader must run before CreateBody sets the column fields.
                CreateStyles();

                CreateHeader();

                CreateBody();

                xlsx.SaveAs(file);

                // UseShellExecute opens the saved file with whatever program the system associates
                // with .xlsx.
                Process.Start(new ProcessStartInfo(file) { UseShellExecute = true });
            }
            catch (Exception ex)
            {
                // Any failure while building, saving or opening is shown to the user instead of
                // propagating.
                MessageBox.Show(null, ex.Message, "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void CreateStyles()
        {
            headerStyle = xlsx.CreateStyle();
            headerStyle.Border.SetTopBorder(BorderStyleValues.Thin, Color.Black);
            headerStyle.Border.SetBottomBorder(BorderStyleValues.Thin, Color.Black);
            headerStyle.Border.SetLeftBorder(BorderStyleValues.Thin, Color.Black);
            headerStyle.Border.SetRightBorder(BorderStyleValues.Thin, Color.Black);

            headerStyle.Fill.SetPatternType(PatternValues.Solid);
            headerStyle.Fill.SetPatternForegroundColor(Color.Yellow);
            headerStyle.SetFontBold(true);

            bodyStyle = xlsx.CreateStyle();
            bodyStyle.Border.SetTopBorder(BorderStyleValues.Thin, Color.Black);
            bodyStyle.Border.SetBottomBorder(BorderStyleValues.Thin, Color.Black);
            bodyStyle.Border.SetLeftBorder(BorderStyleValues.Thin, Color.Black);
            bodyStyle.Border.SetRightBorder(BorderStyleValues.Thin, Color.Black);

            // Starts from the body style so that numeric cells keep the same thin black borders.
            bodyStyleNumber = bodyStyle.Clone();
            string format = "0.";
            // Appends one zero per decimal place, e.g. NumDec = 2 gives "0.00", so 3.14159
            // displays as 3.14.
            for (int i = 0; i < netman.Settings.NumDec; i++)
            {
                format += "0";
            }
            bodyStyleNumber.FormatCode = format;
        }

        private void CreateHeader()
        {
            //Livello 0
            int row = 1;
            int col = 1;

            xlsx.SelectWorksheet(diz.TrMsg("NODI"));
            xlsx.SetCellValue(row, col++, diz.TrMsg("Id"));
            xlsx.SetCellValue(row, col++, diz.TrMsg("Nome"));
            xlsx.SetCellValue(row, col++, diz.TrMsg("Descrizione"));
            xlsx.SetCellValue(row, col++, diz.TrMsg("Materiale"));
            xlsx.SetCellValue(row, col++, diz.TrMsg("X nodo [m]"));
            xlsx.SetCellValue(row, col++, diz.TrMsg("Y nodo [m]"));
            xlsx.SetCellValue(row, col++, diz.TrMsg("Quota testa [m]"));
            xlsx.SetCellValue(row, col++, diz.TrMsg("Quota fondo [m]"));
            xlsx.SetCellValue(row, col++, diz.TrMsg("Altezza [m]"));
            xlsx.SetCellValue(row, col++, diz.TrMsg("Dimensione X [m]"));
            xlsx.SetCellValue(row, col++, diz.TrMsg("Dimensione Y [m]"));
            xlsx.SetCellValue(row, col++, diz.TrMsg("Spessore laterale [m]"));
            xlsx.SetCellValue(row, col++, diz.TrMsg("Spessore base [m]"));
            xlsx.SetCellValue(row, col++, diz.TrMsg("Tipo nodo"));
            // The last header uses col without incrementing, so col ends equal to the column count
            // (15 here).
            xlsx.SetCellValue(row, col, diz.TrMsg("Tipo raccordo"));

            // Styles only row 1, from column 1 up to the last header column.
            xlsx.SetCellStyle(1, 1, 1, col, headerStyle);

            colNodi = col;//Colonnne del foglio

            //Livello 1
            xlsx.SelectWorksheet(diz.TrMsg("RAMI"));

            row = 1;
            col = 1;

            xlsx.SetCellValue(row, col++, diz.TrMsg("Nome"));
            xlsx.SetCellValue(row, col++, diz.TrMsg("Desc./Equipaggiamento"));
            xlsx.SetCellValue(row, col++, diz.TrMsg("Materiale"));
            xlsx.SetCellValue(row, col++, diz.TrMsg("Offset iniziale [m]"));
            xlsx.SetCellValue(row, col++, diz.TrMsg("Offset finale [m]"));
            xlsx.SetCellValue(row, col++, diz.TrMsg("Diametro/Base [m]"));
            xlsx.SetCellValue(row, col++, diz.TrMsg("Altezza [m]"));
            xlsx.SetCellValue(row, col++, diz.TrMsg("Spessore [m]"));
            xlsx.SetCellValue(row, col++, diz.TrMsg("Sezione utente"));
            xlsx.SetCellValue(row, col++, diz.TrMsg("Lunghezza 2D [m]"));
            xlsx.SetCellValue(row, col++, diz.TrMsg("Lunghezza 3D [m]"));
            xlsx.SetCellValue(row, col++, diz.TrMsg("Pendenza [%]"));
            xlsx.SetCellValue(row, col++, diz.TrMsg("Dislivello [m]"));
            xlsx.SetCellValue(row, col, diz.TrMsg("N° elelmenti paralleli"));

            // Row 1 of the RAMI sheet spans 14 columns, so col is 14 here.
            xlsx.SetCellStyle(1, 1, 1, col, headerStyle);

            colRami = col;
        }

        public void CreateBody()
        {
            // "F" plus the decimal count, e.g. "F2", rounds each value to the same digits as the
            // cell format.
            var decString = "F" + netman.Settings.NumDec.ToString();
            // en-US formatting always uses a dot as the decimal separator, whatever the user's own
            // culture is.
            var US = new CultureInfo("en-US");
            List<CdJunction> nodi = new List<CdJunction>();
            List<CdLink> rami = new List<CdLink>();
            // Rows are ordered by name, not by their order in the network.
            nodi = net.Nodi.OrderBy(t => t.Nome).ToList();
            rami = net.Rami.OrderBy(t => t.Nome).ToList();

            //Livello 0
            xlsx.SelectWorksheet(diz.TrMsg("NODI"));
            for (int i = 0; i < nodi.Count; i++)
            {
                CdJunction nodo = nodi[i];

                // This local counter hides the field of the same name only inside the loop; after
                // the loop, the name refers to the field again.
                int colNodi = 1;
                // Data starts at row 2 under the header, and the Id is the 1-based position in the
                // sorted list, written as text.
                xlsx.SetCellValue(i + 2, colNodi++, (i + 1).ToString());
                xlsx.SetCellValue(i + 2, colNodi++, nodo.Nome);
                xlsx.SetCellValue(i + 2, colNodi++, nodo.Descrizione);
                xlsx.SetCellValue(i + 2, colNodi++, nodo.Material);
                xlsx.SetCellValueNumeric(i + 2, colNodi++, nodo.Ins.x.ToString(decString, US));
                xlsx.SetCellValueNumeric(i + 2, colNodi++, nodo.Ins.y.ToString(decString, US));
                xlsx.SetCellValueNumeric(i + 2, colNodi++, nodo.Qt.ToString(decString, US));
                xlsx.SetCellValueNumeric(i + 2, colNodi++, nodo.Qf.ToString(decString, US));
                xlsx.SetCellValueNumeric(i + 2, colNodi++, nodo.H.ToString(decString, US));

                // Manholes fill the four size columns and leave the fitting column empty; other
                // nodes leave the sizes empty and write the fitting file name without its folder
                // or extension.
                if (nodo.Tipo == CdJunction.JUNCTION_TYPE.MANHOLE)
                {
                    xlsx.SetCellValueNumeric(i + 2, colNodi++, nodo.DimX.ToString(decString, US));
                    xlsx.SetCellValueNumeric(i + 2, colNodi++, nodo.DimY.ToString(decString, US));
                    xlsx.SetCellValueNumeric(i + 2, colNodi++, nodo.WallThick.ToString(decString, US));
                    xlsx.SetCellValueNumeric(i + 2, colNodi++, nodo.BaseThick.ToString(decString, US));
                    xlsx.SetCellValue(i + 2, colNodi++, diz.TrMsg("Pozzetto"));
                    xlsx.SetCellValue(i + 2, colNodi, "");
                }
                else
                {
                    xlsx.SetCellValue(i + 2, colNodi++, "");
                    xlsx.SetCellValue(i + 2, colNodi++, "");
                    xlsx.SetCellValue(i + 2, colNodi++, "");
                    xlsx.SetCellValue(i + 2, colNodi++, "");
                    xlsx.SetCellValue(i + 2, colNodi++, diz.TrMsg("Raccordo"));
                    xlsx.SetCellValue(i + 2, colNodi, Path.GetFileNameWithoutExtension(nodo.FittingType));
                }

                xlsx.SetCellStyle(i + 2, 1, i + 2, 3, bodyStyle);//Stile colonne normali
                // Applies the numeric style from column 4 through the row's last column.
                xlsx.SetCellStyle(i + 2, 4, i + 2, colNodi, bodyStyleNumber);//Stile colonne numeriche
            }
            // colNodi here is the field set by CreateHeader, so all 15 header columns are
            // auto-fitted.
            xlsx.AutoFitColumn(1, colNodi);

            //Livello 1
            xlsx.SelectWorksheet(diz.TrMsg("RAMI"));
            for (int i = 0; i < rami.Count; i++)
            {
                CdLink ramo = rami[i];

                int colRami = 1;
                xlsx.SetCellValue(i + 2, colRami++, ramo.Nome);
                xlsx.SetCellValue(i + 2, colRami++, ramo.Equipment);
                xlsx.SetCellValue(i + 2, colRami++, ramo.Material);
                xlsx.SetCellValueNumeric(i + 2, colRami++, ramo.OffsetIN.ToString(decString, US));
                xlsx.SetCellValueNumeric(i + 2, colRami++, ramo.OffsetOUT.ToString(decString, US));
                xlsx.SetCellValueNumeric(i + 2, colRami++, ramo.Diameter.ToString(decString, US));
                xlsx.SetCellValueNumeric(i + 2, colRami++, ramo.Altezza.ToString(decString, US));
                xlsx.SetCellValueNumeric(i + 2, colRami++, ramo.Thickness.ToString(decString, US));
                xlsx.SetCellValue(i + 2, colRami++, ramo.DescrizioneSezUtente());
                xlsx.SetCellValueNumeric(i + 2, colRami++, ramo.Lung2D().ToString(decString, US));
                double slope = 0, deltaH = 0;
                CdJunction n0 = null, n1 = null;
                // Finds the link's two end nodes, which Lung3D needs to compute the height
                // difference and the slope.
                net.GetLinkJunctions(ramo, out n0, out n1);
                double Lung3D = ramo.Lung3D(n0, n1, out deltaH, out slope);
                xlsx.SetCellValueNumeric(i + 2, colRami++, Lung3D.ToString(decString, US));
                // Math.Tan takes radians, so slope is treated as an angle; e.g. 0.01 rad gives tan
                // ≈ 0.0100, shown as 1.00 %.
                xlsx.SetCellValueNumeric(i + 2, colRami++, (Math.Tan(slope) * 100).ToString(decString, US));
                xlsx.SetCellValueNumeric(i + 2, colRami++, deltaH.ToString(decString, US));
                xlsx.SetCellValue(i + 2, colRami, ramo.NumParallelPipes.ToString());

                xlsx.SetCellStyle(i + 2, 1, i + 2, 3, bodyStyle);//Stile colonne normali
                // Stops one column early because the last column, the parallel-element count, gets
                // its own integer style below.
                xlsx.SetCellStyle(i + 2, 4, i + 2, colRami - 1, bodyStyleNumber);//Stile colonne numeriche

                // Cloned for each row, this style keeps the borders but shows a whole number
                // aligned right.
                SLStyle numberStyle = bodyStyleNumber.Clone();
                numberStyle.FormatCode = "0";
                numberStyle.Alignment.Horizontal = HorizontalAlignmentValues.Right;
                xlsx.SetCellStyle(i + 2, colRami, numberStyle);
            }
            // colRami is again the field from CreateHeader (14), because the loop's local variable
            // has gone out of scope.
            xlsx.AutoFitColumn(1, colRami);

            // Leaves the NODI sheet selected.
            xlsx.SelectWorksheet(diz.TrMsg("NODI"));
        }
    }
}
