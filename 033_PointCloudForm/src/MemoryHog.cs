using System;

namespace MemoryHog
{
    /// <summary>Checks whether a block of memory can be had before a large image or cloud is loaded.</summary>
    public class MemoryConsumingApp
    {
        public bool CanGetMemory(int megaBytes)
        {
            if (megaBytes <= 0) return true;
            // The block is taken and let go (Mono has no MemoryFailPoint).
            try
            {
                GC.KeepAlive(new byte[(long)megaBytes << 20]);
                return true;
            }
            catch (OutOfMemoryException)
            {
                return false;
            }
        }
    }
}
