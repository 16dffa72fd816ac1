/*
 * Holds the sewer networks and culverts of a project and runs their 3D generation through native
 * ARX exports. Hydraulics only keeps two replaceable lists. Each Sewer or Culvert carries its own
 * settings, and its Create3D passes them to the matching P/Invoke entry point and returns the
 * native integer result unchanged. The IsUsed flags are plain state for callers and are not read
 * here.
 */
using System.Collections.Generic;
using System.Reflection.Emit;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace TALVIVIO
{
    public class Hydraulics
    {
        private List<Sewer> retiSewer = new List<Sewer>();
        public List<Sewer> RetiSewer { get { return retiSewer; } set { retiSewer = value; }}
        private List<Culvert> cultverts = new List<Culvert>();
        public List<Culvert> Cultverts { get { return cultverts; } set { cultverts = value; } }
    }

    public class Sewer
    {
        /// <summary>
        /// Strings are marshalled as UTF-16 pointers and both flags as 4-byte Win32 BOOL values, so
        /// the native side receives wchar_t* and BOOL arguments.
        /// </summary>
        [DllImport("cdsewer.arx", CharSet = CharSet.Unicode, EntryPoint = "Create3DSewer")]
        public static extern int Create3DSewer([MarshalAs(UnmanagedType.LPWStr)] string nomerete, [MarshalAs(UnmanagedType.Bool)] bool resolveInterf, [MarshalAs(UnmanagedType.Bool)] bool isFictNodes);

        public string NomeRete { get; set; } = "";
        public bool ResolveInterf { get; set; } = true;
        public bool IsUsed { get; set; } = false;

        public bool IsFictNodes { get; set; } = false;

        /// <summary>
        /// Sends NomeRete, ResolveInterf and IsFictNodes in that order. With the defaults, this is
        /// an empty name, ResolveInterf true and IsFictNodes false.
        /// </summary>
        public int Create3D()
        {
            return Create3DSewer(NomeRete,ResolveInterf,IsFictNodes);
        }
    }

    public class Culvert
    {
        [DllImport("CDIFCRepository.arx", CharSet = CharSet.Unicode, EntryPoint = "Create3DCulvert")]
        public static extern int Create3DCulvert([MarshalAs(UnmanagedType.LPWStr)] string handleI);

        [DllImport("CDIFCRepository.arx", CharSet = CharSet.Unicode, EntryPoint = "Delete3DCulverts")]
        public static extern int Delete3DCulverts();

        public string Nome { get; set; } = "";
        public string NomeTracciatoAssociato { get; set; } = "";
        public string Handle { get; set; } = "";
        public bool IsUsed { get; set; } = false;

        /// <summary>
        /// Only Handle reaches the native side; Nome and NomeTracciatoAssociato stay managed data.
        /// </summary>
        public int Create3D()
        {
            return Create3DCulvert(Handle);
        }
    }
}
