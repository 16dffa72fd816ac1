/*
 * Checks whether a process named googleearth is running by scanning every process on each read,
 * with no caching.
 */
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDTranslatorMix;
using System.Diagnostics;
using System.Security.Cryptography;
using System.Windows.Forms;

internal class GoogleEarthDetector
{
    public bool IsGoogleEarthRunning
    {
        get
        {
            return HasGoogleEarthProcess();
        }
    }

    public GoogleEarthDetector()
    {
    }

    public bool HasGoogleEarthProcess()
    {
        Process[] processes = null;
        int i = 0;
        bool startEarth = false;
        processes = Process.GetProcesses();
        for (i = 0; i < processes.Length; i++)
        {
            // The match is exact and case-sensitive, and the loop keeps scanning after a hit; with
            // no match the result stays false.
            if (processes[i].ProcessName == "googleearth")
            {
                startEarth = true;
            }
        }
        return startEarth;
    }
}
