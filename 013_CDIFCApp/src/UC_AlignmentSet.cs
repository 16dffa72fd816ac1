/*
 * A user control that holds one checkbox, exposed as the ExportAlignment flag; the constructor
 * builds the designer layout and stores the given dictionary.
 */
using Quatania.CDTranslatorMgd;
using System.Windows.Forms;

namespace CDIFCApp
{
    public partial class UC_AlignmentSet : UserControl
    {
        private IDizionarioMgd diz;
        public UC_AlignmentSet(IDizionarioMgd _diz)
        {
            InitializeComponent();
            diz = _diz;
        }
        public bool ExportAlignment { get { return ck_exp_al.Checked; } set { ck_exp_al.Checked = value; } }
    }
}
