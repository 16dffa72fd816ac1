/*
 * Event argument type that adds no data or behavior to EventArgs.
 */
using Quatania.CDTranslatorMix;
using System;

namespace Quatania.VerificheTracciato
{
    public class VisibililtaEventArgs : EventArgs
    {
        public VisibililtaEventArgs()
        { }
    }
}
