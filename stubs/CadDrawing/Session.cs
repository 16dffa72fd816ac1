// Stand-in for the CAD program's session: the channel between the CAD layer (003) and the host window (CadHost).
using System;

namespace CadDrawing
{
    public static class Session
    {
        /// <summary>Asks the user: prompt in, answer text out (a point "x,y,z", a text, a number, a handle,
        /// "" for Enter); null when the prompt is cancelled. Set by CadHost (script lines or command line).</summary>
        public static Func<string, string> Answer = prompt => null;

        /// <summary>Writes a line to the host's log.</summary>
        public static Action<string> Log = text => Console.WriteLine(text);

        /// <summary>The suite's install folder (ends with a separator), a setting of the host; null when not set.</summary>
        public static string CDPath;

        /// <summary>The suite's active environment (CDAmbienti bits), a host setting.</summary>
        public static int Ambiente;

        /// <summary>Handle of the suite's active object in the drawing, a host setting; null when none.</summary>
        public static string OggettoAttivo;

        /// <summary>Runs a command string sent to the CAD program (SendToExecute, PostCommand).</summary>
        public static Action<string> Execute = command => Log("sent to the CAD program: " + command);
    }
}
