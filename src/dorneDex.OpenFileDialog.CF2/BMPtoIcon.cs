/*
 * Builds a native icon handle from a Bitmap: the bitmap's color GDI bitmap and an all-black mask
 * of the same size go into an ICONINFO for CreateIconIndirect.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;


namespace dorneDex.OpenFileDialog
{
    class BMPtoIcon
    {
        public static IntPtr CreateIcon(Bitmap bmp)
        {
            IntPtr colorbmp = bmp.GetHbitmap();
            IntPtr maskbmp;
            using (Bitmap bmp2 = new Bitmap(bmp.Width, bmp.Height))
            {
                using (Graphics g = Graphics.FromImage(bmp2)) { g.Clear(Color.Black); }
                maskbmp = bmp2.GetHbitmap();
            }
            
            IntPtr ret;
            try
            {
                ICONINFO myInfos = new ICONINFO();
                myInfos.hbmColor = colorbmp;
                myInfos.hbmMask = maskbmp;
                ret = CreateIconIndirect(myInfos);
            }
            finally
            {
                // Freed in finally so both GDI bitmaps are released even if icon creation throws;
                // the caller owns the returned icon handle.
                DeleteObject(colorbmp);
                DeleteObject(maskbmp);
            }
            return ret; 
        }
        [DllImport("coredll.dll")]
        static extern IntPtr CreateIconIndirect(ICONINFO piconinfo);
        [DllImport("coredll.dll")]
        public static extern bool DeleteObject(IntPtr hObject);
    }
}
