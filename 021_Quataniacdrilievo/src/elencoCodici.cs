/*
 * Shows the survey code list of a set of global tables in a grid inside a dialog, and lets the
 * user load that list from a file or save it to one. addGridControl has to run before either
 * button is clicked, because both click handlers use the tables and the grid it stores. Loading
 * goes through the tables and then refreshes the grid. OK and Annulla close the dialog with their
 * DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CDTOPOGRAFIA_MGD;
using Quatania.CDTranslatorMgd;
using Quatania.GenericForms;

namespace Quatania.cdrilievo
{
    /// <summary>The code list (codes, symbols and notes of the survey points) in a grid; Open and Save read and write
    /// the list file, OK hands back the rows chosen.</summary>
    public class elencoCodici : Form
    {
        /// <summary>
        /// Translates every caption except "OK", using the dictionary registered under
        /// "cdrilievo.dll".
        /// </summary>
        private readonly IDizionarioMgd _diz = IDizionarioFactoryMgd.getFactory().getDizionario("cdrilievo.dll");
        private ITO_TabelleGlobali _tabelle;

        public elencoCodici()
        {
            ButtonApri = new Button { Name = "buttonApri", Text = _diz.TrMsg("Apri"), Location = new Point(8, 8) };
            ButtonSalva = new Button { Name = "buttonSalva", Text = _diz.TrMsg("Salva"), Location = new Point(89, 8) };
            // Because DialogResult is set, clicking this button closes a modal showing with OK,
            // with no handler needed.
            Button ok = new Button { Name = "buttonOk", Text = "OK", DialogResult = DialogResult.OK, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(416, 330) };
            Button cancel = new Button { Name = "buttonAnnulla", Text = _diz.TrMsg("Annulla"), DialogResult = DialogResult.Cancel, Anchor = AnchorStyles.Bottom | AnchorStyles.Right, Location = new Point(497, 330) };
            ButtonApri.Click += ButtonApri_Click;
            ButtonSalva.Click += ButtonSalva_Click;
            Controls.AddRange(new Control[] { ButtonApri, ButtonSalva, ok, cancel });
            // Enter triggers OK and Esc triggers Annulla.
            AcceptButton = ok;
            CancelButton = cancel;
            Name = "elencoCodici";
            Text = _diz.TrMsg("Elenco codici");
            ClientSize = new Size(580, 362);
            StartPosition = FormStartPosition.CenterParent;
        }

        public Button ButtonApri { get; }
        public Button ButtonSalva { get; }
        public CDGridControl GridControl { get; private set; }

        /// <summary>Shows the code list of the global tables, with the columns the requester asks for.</summary>
        public void addGridControl(ITO_TabelleGlobali tabelle, int richiedente)
        {
            _tabelle = tabelle;
            // The grid gets the tables' current code list, and richiedente is passed on unchanged
            // to choose the columns.
            GridControl = new CDGridControl(tabelle.getListaCodici(), richiedente)
            {
                Name = "GridControl",
                Location = new Point(8, 40),
                Size = new Size(564, 282),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right,
            };
            Controls.Add(GridControl);
            // Refreshes only after the grid has been added to the form, so the first display
            // already holds the rows.
            GridControl.aggiorna();
        }

        private void ButtonApri_Click(object sender, EventArgs e)
        {
            // Two filter entries: the translated label for *.cod files, and a "*.*" entry for
            // every file.
            OpenFileDialog dlg = new OpenFileDialog { Filter = _diz.TrMsg("Elenco codici") + " (*.cod)|*.cod|*.*|*.*" };
            if (dlg.ShowDialog() != DialogResult.OK)
                return;
            // Replaces the list held by the tables and then refreshes, so the grid shows the
            // file's codes; a cancelled dialog changes nothing.
            _tabelle.LeggiListaCodici(dlg.FileName);
            GridControl.aggiorna();
        }

        private void ButtonSalva_Click(object sender, EventArgs e)
        {
            SaveFileDialog dlg = new SaveFileDialog { Filter = _diz.TrMsg("Elenco codici") + " (*.cod)|*.cod|*.*|*.*" };
            if (dlg.ShowDialog() != DialogResult.OK)
                return;
            // Writes the tables' list as it stands; the grid needs no refresh because the list
            // does not change.
            _tabelle.ScriviListaCodici(dlg.FileName);
        }
    }
}
