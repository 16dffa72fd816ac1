/*
 * Runs the whole creation of road signage for a SignManager while showing its progress: the
 * constructor sizes four progress bars from the manager's horizontal lists, and the Shown handler
 * then works synchronously on the UI thread. That handler draws horizontal strips, solids, symbols
 * and texts, then vertical signs and warning signs, calling one of the manager's Create3D methods
 * per item and writing translated status lines into lb_info. Errors the manager collects in its
 * Errors list are shown at the end by swapping which list box fills the bottom table. The exit
 * button appears only after all of this has run.
 */
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDTranslatorMgd;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TALVIVIO
{
    public partial class FormCreatingSigns : Form
    {
        /// <summary>
        /// Translator used for every status and error heading shown, through TrMsg.
        /// </summary>
        IDizionarioMgd diz;
        /// <summary>
        /// Source of the item lists, the per-category Draw flags, the creation methods and the
        /// collected errors.
        /// </summary>
        SignManager sm;
        public bool Stop { get; set; }
        public FormCreatingSigns(SignManager _sm, IDizionarioMgd _diz)
        {
            InitializeComponent();
            //
            sm = _sm;
            diz = _diz;
            //
            tlp.RowStyles[1].Height = 0;

            // Maximum is never below 2, because each loop below steps once per item and then once
            // more, starting from Minimum 1. With 3 strips the value goes 1, 2, 3, then the extra
            // step stays clamped at 3. With 0 strips only the final step runs, 1 to 2, so the bar
            // still ends full.
            if (sm.PolyH.Count > 1) pBarStrip.Maximum = sm.PolyH.Count;
            else pBarStrip.Maximum = 2;

            if (sm.BlkH.Count > 1) pBarSimboli.Maximum = sm.BlkH.Count;
            else pBarSimboli.Maximum = 2;

            if (sm.SolidH.Count > 1) pBarAltro.Maximum = sm.SolidH.Count;
            else pBarAltro.Maximum = 2;

            if (sm.TxtH.Count > 1) pBarTxt.Maximum = sm.TxtH.Count;
            else pBarTxt.Maximum = 2;

            // Minimums are set after the maximums, which are already at least 2, so the range
            // stays valid. Raising Minimum to 1 also pulls each bar's Value up to 1.
            pBarStrip.Minimum = 1;
            pBarAltro.Minimum = 1;
            pBarSimboli.Minimum = 1;
            pBarTxt.Minimum = 1;

            // The exit button is revealed only at the end of the Shown handler, after every
            // creation step has returned.
            b_esci.Visible = false;
            b_esci.Click += B_esci_Click;

            // The work starts on Shown rather than here, so the form and its controls are already
            // on screen when the long blocking run begins.
            this.Shown += FormCreatingSigns_Shown;
        }

        /// <summary>
        /// Adds voidLines empty entries before the message and scrolls to the newest entry. Refresh
        /// repaints at once, because the UI thread stays busy in the creation loops and would not
        /// otherwise paint.
        /// </summary>
        void AddInfo(string info, int voidLines = 0)
        {
            for (int i = 0; i < voidLines; i++)
                lb_info.Items.Add("");

            lb_info.Items.Add(info);
            lb_info.TopIndex = lb_info.Items.Count - 1;
            lb_info.Refresh();
        }

        private void FormCreatingSigns_Shown(object sender, EventArgs e)
        {
            // Paints the whole form before the first blocking creation call.
            this.Refresh();
            //
            AddInfo(diz.TrMsg("CREAZIONE SEGNALETICA ORIZZONTALE"));

            //1.strisce longitudinali
            if (sm.DrawH_Strip)
            {
                // Each category writes either a drawing message or an "absent" message, depending
                // on whether its list has items.
                if (sm.PolyH.Count > 0) AddInfo(diz.TrMsg("\tDisegno strisce longitudinali..."));
                else AddInfo(diz.TrMsg("\tStrisce longitudinali assenti"));
                //
                for (int i = 0; i < sm.PolyH.Count; i++)
                {
                    pBarStrip.PerformStep();
                    sm.Create3DStrip(sm.PolyH[i], diz);
                }
                // Extra step that fills the bar; see the worked numbers in the constructor.
                pBarStrip.PerformStep();
            }

            //2.strisce di arresto, precedenza e zebrature
            if (sm.DrawH_Altro)
            {
                if (sm.SolidH.Count > 0) AddInfo(diz.TrMsg("\tDisegno strisce di arresto, precedenza e zebrature..."));
                else AddInfo(diz.TrMsg("\tStrisce di arresto, precedenza e zebrature assenti"));

                for (int i = 0; i < sm.SolidH.Count; i++)
                {
                    pBarAltro.PerformStep();
                    sm.Create3DSolid(sm.SolidH[i], diz);
                }
                pBarAltro.PerformStep();
            }

            //3.simboli su pavimentazione
            if (sm.DrawH_Simb)
            {
                if (sm.BlkH.Count > 0) AddInfo(diz.TrMsg("\tDisegno simboli su pavimentazione..."));
                else AddInfo(diz.TrMsg("\tSimboli su pavimentazione assenti"));

                for (int i = 0; i < sm.BlkH.Count; i++)
                {
                    pBarSimboli.PerformStep();
                    sm.Create3DSimbolo(sm.BlkH[i], diz);
                }
                pBarSimboli.PerformStep();
            }

            //4.iscrizioni
            if (sm.DrawH_Iscr)
            {
                if (sm.TxtH.Count > 0) AddInfo(diz.TrMsg("\tDisegno iscrizioni..."));
                else AddInfo(diz.TrMsg("\tIscrizioni assenti"));

                for (int i = 0; i < sm.TxtH.Count; i++)
                {
                    pBarTxt.PerformStep();
                    sm.Create3DText(sm.TxtH[i], diz);
                }
                pBarTxt.PerformStep();
            }


            
            // Collects the vertical signs of every enabled category under their long keys, so they
            // are drawn in ascending key order across categories. Each entry keeps its RES_TYPE so
            // the right resource is used. Add throws if the same key appears in two enabled
            // categories.
            SortedDictionary<long, Tuple<SignResources.RES_TYPE, IBlockRefIDMgd>> BlkVertical = new SortedDictionary<long, Tuple<SignResources.RES_TYPE, IBlockRefIDMgd>>();
            if (sm.DrawV_Per)
            {
                foreach (var item in sm.BlkV[SignResources.RES_TYPE.PERICOLO_V])
                {
                    BlkVertical.Add(item.Key, new Tuple<SignResources.RES_TYPE, IBlockRefIDMgd>(SignResources.RES_TYPE.PERICOLO_V, item.Value));
                }
            }
            if (sm.DrawV_Pre)
            {
                foreach (var item in sm.BlkV[SignResources.RES_TYPE.PRECEDENZA_V])
                {
                    BlkVertical.Add(item.Key, new Tuple<SignResources.RES_TYPE, IBlockRefIDMgd>(SignResources.RES_TYPE.PRECEDENZA_V, item.Value));
                }
            }
            if (sm.DrawV_Div)
            {
                foreach (var item in sm.BlkV[SignResources.RES_TYPE.DIVIETO_V])
                {
                    BlkVertical.Add(item.Key, new Tuple<SignResources.RES_TYPE, IBlockRefIDMgd>(SignResources.RES_TYPE.DIVIETO_V, item.Value));
                }
            }
            if (sm.DrawV_Obb)
            {
                foreach (var item in sm.BlkV[SignResources.RES_TYPE.OBBLIGO_V])
                {
                    BlkVertical.Add(item.Key, new Tuple<SignResources.RES_TYPE, IBlockRefIDMgd>(SignResources.RES_TYPE.OBBLIGO_V, item.Value));
                }
            }
            if (sm.DrawV_Alb)
            {
                foreach (var item in sm.BlkV[SignResources.RES_TYPE.ALBERGHIERO_V])
                {
                    BlkVertical.Add(item.Key, new Tuple<SignResources.RES_TYPE, IBlockRefIDMgd>(SignResources.RES_TYPE.ALBERGHIERO_V, item.Value));
                }
            }
            if (sm.DrawV_Uti)
            {
                foreach (var item in sm.BlkV[SignResources.RES_TYPE.UTILI_V])
                {
                    BlkVertical.Add(item.Key, new Tuple<SignResources.RES_TYPE, IBlockRefIDMgd>(SignResources.RES_TYPE.UTILI_V, item.Value));
                }
            }
            if (sm.DrawV_UsoC)
            {
                foreach (var item in sm.BlkV[SignResources.RES_TYPE.USOCORSIE_V])
                {
                    BlkVertical.Add(item.Key, new Tuple<SignResources.RES_TYPE, IBlockRefIDMgd>(SignResources.RES_TYPE.USOCORSIE_V, item.Value));
                }
            }
            if (sm.DrawV_VarC)
            {
                foreach (var item in sm.BlkV[SignResources.RES_TYPE.VARCORSIE_V])
                {
                    BlkVertical.Add(item.Key, new Tuple<SignResources.RES_TYPE, IBlockRefIDMgd>(SignResources.RES_TYPE.VARCORSIE_V, item.Value));
                }
            }
            if (sm.DrawV_Temp)
            {
                foreach (var item in sm.BlkV[SignResources.RES_TYPE.TEMP_V])
                {
                    BlkVertical.Add(item.Key, new Tuple<SignResources.RES_TYPE, IBlockRefIDMgd>(SignResources.RES_TYPE.TEMP_V, item.Value));
                }
            }
            if (sm.DrawV_Comp)
            {
                foreach (var item in sm.BlkV[SignResources.RES_TYPE.COMP_V])
                {
                    BlkVertical.Add(item.Key, new Tuple<SignResources.RES_TYPE, IBlockRefIDMgd>(SignResources.RES_TYPE.COMP_V, item.Value));
                }
            }
            if (sm.DrawV_Dir)
            {
                foreach (var item in sm.BlkV[SignResources.RES_TYPE.DIREZIONE_V])
                {
                    BlkVertical.Add(item.Key, new Tuple<SignResources.RES_TYPE, IBlockRefIDMgd>(SignResources.RES_TYPE.DIREZIONE_V, item.Value));
                }
            }
            if (sm.DrawV_Ide)
            {
                foreach (var item in sm.BlkV[SignResources.RES_TYPE.IDENT_V])
                {
                    BlkVertical.Add(item.Key, new Tuple<SignResources.RES_TYPE, IBlockRefIDMgd>(SignResources.RES_TYPE.IDENT_V, item.Value));
                }
            }
            if (sm.DrawV_Int)
            {
                foreach (var item in sm.BlkV[SignResources.RES_TYPE.INTEG_V])
                {
                    BlkVertical.Add(item.Key, new Tuple<SignResources.RES_TYPE, IBlockRefIDMgd>(SignResources.RES_TYPE.INTEG_V, item.Value));
                }
            }

            //
            int count_pavSigns = 0;
            // Warning signs from SolidPreavvisoBound count toward the vertical bar only when their
            // flag is on, matching the loop further down.
            if (sm.DrawV_Pav)
                count_pavSigns = sm.SolidPreavvisoBound.Count;

            //
            if (BlkVertical.Count + count_pavSigns > 2)
                pBarV.Maximum = BlkVertical.Count + count_pavSigns;
            else
                pBarV.Maximum = 2;

            // pBarV keeps its default Minimum of 0, unlike the horizontal bars.
            pBarV.Refresh();

            // One blank line separates the vertical section from the horizontal messages.
            AddInfo(diz.TrMsg("CREAZIONE SEGNALETICA VERTICALE"), 1);

            foreach (var item in BlkVertical)
            {
                pBarV.PerformStep();
                // The status line shows the sign's key and the description of its resource type.
                AddInfo(diz.TrMsg("\tDisegno segnale ") + item.Key.ToString() + " -> (" + SignResources.GetResTypeDescription(item.Value.Item1) + ")...");
                sm.Create3DVertical(item.Value.Item1, item.Value.Item2, diz);
            }

            if (sm.DrawV_Pav)
            {
                if (sm.SolidPreavvisoBound.Count > 0)
                    AddInfo(diz.TrMsg("\tDisegno segnali di preavviso..."));

                foreach (var item in sm.SolidPreavvisoBound)
                {
                    pBarV.PerformStep();
                    sm.Create3DVerticalPreavviso(item, diz);
                }
            }

            //END PROCESS
            pBarV.PerformStep();
            // Forces the bar full where stepping alone would not. With no vertical signs, Maximum
            // is 2 and the single final step only reaches 1.
            pBarV.Value = pBarV.Maximum;

            // When errors exist, the info row is collapsed and the error row takes all the space,
            // so lb_errors replaces lb_info on screen.
            if(sm.Errors.Count > 0)
            {
                lb_errors.Items.Add(diz.TrMsg("ERRORI:"));
                lb_errors.Items.Add("");

                foreach (var item in sm.Errors)
                    lb_errors.Items.Add(item);

                //set lb error visible
                tlp.RowStyles[0].Height = 0;
                tlp.RowStyles[1].Height = 100;
            }
            else
            {
                // On success the completion message follows two blank lines. The error list is
                // filled but stays hidden, because its row height was set to 0 in the constructor.
                AddInfo(diz.TrMsg("CREAZIONE SEGNALETICA BIM TERMINATA!"), 2);
                lb_errors.Items.Add(diz.TrMsg("ERRORI:"));
                lb_errors.Items.Add(diz.TrMsg("Nessun errore riscontrato."));
            }

            //
            b_esci.Visible = true;
        }

        /// <summary>
        /// Applies one ProgressBarStyle to the strip, symbol, "other" and vertical bars, for
        /// example to switch them to marquee.
        /// </summary>
        public void SetBarStyle(ProgressBarStyle style)
        {
            pBarStrip.Style = style;
            pBarSimboli.Style = style;
            pBarAltro.Style = style;
            pBarV.Style = style;
        }

        private void B_esci_Click(object sender, EventArgs e)
        {
            // Only reachable once b_esci has been made visible at the end of the Shown handler.
            this.Close();
        }
    }
}
