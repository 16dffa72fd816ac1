using System;
using System.Runtime;

namespace MemoryHog
{
    /// <summary>Checks whether a block of memory can be had before a large image or cloud is loaded.</summary>
    public class MemoryConsumingApp
    {
        public bool CanGetMemory(int megaBytes)
        {
            if (megaBytes <= 0) return true;
            try
            {
                using (new MemoryFailPoint(megaBytes)) return true;
            }
            catch (InsufficientMemoryException)
            {
                return false;
            }
        }
    }
}
