using System;
using System.Drawing;
using System.Runtime.InteropServices;


namespace dorneDex.OpenFileDialog
{
    class BMPtoIcon
    {
        public static IntPtr CreateIcon(Bitmap bmp)
        {
            IntPtr defbmp = bmp.GetHbitmap();
            Bitmap bmp2;
            IntPtr colorbmp;
            using ( bmp2 = new Bitmap(bmp.Width, bmp.Height))
            {
                using (Graphics g = Graphics.FromImage(bmp2)) { g.Clear(Color.Black); }
                colorbmp = bmp2.GetHbitmap();
            }
            
            IntPtr ret;
            try
            {
                ICONINFO myInfos = new ICONINFO();
                myInfos.hbmColor = defbmp;
                myInfos.hbmMask = colorbmp;
                ret = CreateIconIndirect(myInfos);
            }
            finally
            {
                DeleteObject(defbmp);
                DeleteObject(colorbmp);
            }
            return ret; 
        }
        [DllImport("coredll.dll")]
        static extern IntPtr CreateIconIndirect(ICONINFO piconinfo);
        [DllImport("coredll.dll")]
        public static extern bool DeleteObject(IntPtr hObject);
    }
}
