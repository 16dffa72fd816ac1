using System;
using System.Collections.Generic;

using Quatania.GenericDatoMgd;

using Quatania.CADInterfaceMgd;

namespace CDPuntiMGD
{
    /// <summary>
    /// Normalmente il prefisso è l’istruzione SET $NUMERO = seguito dalla sequenza 
    /// numerica del punto (es. $0001 $0002..),
    /// 
    /// Il simbolo è il simbolo del blocco che punt indica sulle CAD impostati dalla tabella simboli
    /// 
    /// Il suffisso è l’altezza del punto aumentata del fattore moltiplicativo del gruppo mappe
    /// </summary>
    [Serializable]
    public class CDPunto
    {
        #region attributi

        private string nomePianoQuotato = "";
        private string nome = "";
        private string prefisso = "";
        private string suffiffo = "";
        /// <summary>
        /// The symbol starts as "1", not empty, so a point built with the default constructor
        /// already refers to a symbol.
        /// </summary>
        private string simbolo = "1";
        private string codice = "";
        private Point3DMgd pnt = new Point3DMgd();
        private string descrizione = "";
        #endregion

        #region proprieta

        public string NomePianoQuotato { get => nomePianoQuotato; set => nomePianoQuotato = value; }

        public string Nome { get => nome; set => nome = value; }

        public string Prefisso { get => prefisso; set => prefisso = value; }

        public string Suffiso { get => suffiffo; set => suffiffo = value; }

        public string Simbolo { get => simbolo; set => simbolo = value; }

        public string Codice { get => codice; set => codice = value; }

        /// <summary>
        /// Pnt is left out of XML serialization, so the 3D position is lost on an XML round trip;
        /// only the string fields are written and read back.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public Point3DMgd Pnt { get => pnt; set => pnt = value; }

        public string Descrizione { get => descrizione; set => descrizione = value; }
        #endregion

        #region costruttori
        public CDPunto()
        {

        }
        #endregion

    } //fine classe CDpunto


    /// <summary>
    /// Classe di raggruppamento dei parmatro di sostituzione dei blocchi punti
    /// </summary>
    public class Pntsost
    {
        #region attributi

        private string nomeBlocco = "";
        private bool soloPunti = false;
        /// <summary>
        /// Block and point numbering both start at 1 unless set otherwise.
        /// </summary>
        private int blkNumini = 1;
        private int pntNumini = 1;
        /// <summary>
        /// AttTag starts as null and no constructor sets it, so readers must handle null until it
        /// is assigned.
        /// </summary>
        private CADDatoArrayMgd attTag=null;
        private Dictionary<int,string> attTagAssociation = new Dictionary<int, string>();

        #endregion

        #region proprietà

        public string NomeBlocco { get => nomeBlocco; set => nomeBlocco = value; }

        public bool SoloPunti { get => soloPunti; set => soloPunti = value; }

        public int BlkNumini { get => blkNumini; set => blkNumini = value; }

        public int PntNumini { get => pntNumini; set => pntNumini = value; }

        public CADDatoArrayMgd AttTag { get => attTag; set => attTag = value; }

        //viene utilizzato un dictionary per associare a ciascun posto un nome di tag
        public Dictionary<int, string> AttTagAssociation { get => attTagAssociation; set => attTagAssociation = value; }
        #endregion

        #region costruttori
        public Pntsost()
        {

        }
        #endregion
    } //fine classe
}
