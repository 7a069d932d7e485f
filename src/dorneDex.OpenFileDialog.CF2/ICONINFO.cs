/*
 * Managed mirror of the native icon description passed to CreateIconIndirect; fIcon set to true
 * requests an icon.
 */
using System;

namespace dorneDex.OpenFileDialog 
{
    class ICONINFO
    {
        public bool fIcon = true;
        public UInt32 xHotspot;
        public UInt32 yHotspot;
        public IntPtr hbmMask = IntPtr.Zero;
        public IntPtr hbmColor = IntPtr.Zero;
    }
}
