// Stands in for the suite's native alignment/section/profile engine (Quatania.CDEngineeringMix): making an alignment in the drawing.
using System;
using System.Collections.Generic;
using System.Globalization;
using CadDrawing;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;

namespace Quatania.CDEngineeringMix.Tracciato
{
    /// <summary>The stand-in engine's command (the suite's own alignment commands are in the absent native module).</summary>
    public static class Comandi
    {
        /// <summary>Turns a polyline into an alignment. Prompts: the polyline's handle, or the axis' points one by one
        /// ("x,y[,z]"; an empty line ends them); the name; the kind (2 road, 0 railway; Enter: 2); the start chainage
        /// (Enter: 0).</summary>
        public static void CreaTracciato()
        {
            IGeneralUtilsMgd gu = CADFactory.GetGeneralUtils();
            if (gu.GetString(1, "Polilinea da trasformare in tracciato o primo punto: ", out string risposta) < 0) return;
            risposta = risposta.Trim();
            Entity pl;
            Point3DMgd primo = Drawing.ParsePoint(risposta);
            if (primo != null)
            {
                pl = new Entity("LWPOLYLINE");
                pl.Vertices.Add(new Vertex(primo));
                while (gu.GetPoint(primo, "Punto successivo: ", out Point3DMgd p) == 5100) pl.Vertices.Add(new Vertex(p));
                if (pl.Vertices.Count < 2)
                {
                    Session.Log("Servono almeno due punti.");
                    return;
                }
                Drawing.Current.Add(pl);
            }
            else
            {
                pl = Drawing.Current.GetEntity(risposta.Split(' ')[0]);
                if (pl == null || !(pl.Type == "LWPOLYLINE" || pl.Type == "POLYLINE"))
                {
                    Session.Log("Nessuna polilinea con handle " + risposta + ".");
                    return;
                }
            }
            if (gu.GetString(1, "Nome del tracciato: ", out string nome) < 0) return;
            int tipo = 2;
            if (gu.GetInt("Tipo (2 stradale, 0 ferroviario) <2>: ", ref tipo) < 0) return;
            double prog = 0;
            if (gu.GetReal("Progressiva iniziale <0>: ", ref prog) < 0) return;
            ITracciato t = Tracciato.CreaDaPolilinea(Archivio.Id(pl), string.IsNullOrWhiteSpace(nome) ? "T" + pl.Handle : nome.Trim(), tipo, prog);
            if (t == null) return;
            var l = new DatoMgd();
            t.getDato((int)Quatania.CDFoundationMix.Geometria.LUNGHEZZA, l);
            Session.Log(string.Format(CultureInfo.InvariantCulture, "Tracciato {0}: entita' {1}, lunghezza {2:F3}", ((Tracciato)t).Nome, ((Tracciato)t).Entita.Handle, l.reale));
        }

        /// <summary>Makes a title block the active environment (a profile's or a section's; an alignment's plan), as the
        /// suite's own command does when the user opens it. Prompt: the title block's (or alignment's) handle.</summary>
        public static void AttivaCartiglio()
        {
            if (CADFactory.GetGeneralUtils().GetString(1, "Cartiglio da attivare: ", out string h) < 0) return;
            var c = new GestOggetto.Cartiglio();
            if (c.Carica(Drawing.Current.GetEntity(h.Trim())) == 0 || c.Attiva() == 0)
            {
                Session.Log("Nessun cartiglio con handle " + h + ".");
                return;
            }
            Session.Log("Attivo: " + c.getNome());
        }
    }
}
