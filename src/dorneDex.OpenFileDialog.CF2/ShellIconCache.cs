using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Windows.Forms;

namespace  dorneDex.OpenFileDialog
{
	// This class is used to cache Shell icons.  Using the Shell to get
	// the icons is slow so we want to store in our list the ones we seen
	// so we don't need to access the Shell to get them again.

  internal class ShellIconCache
  {
    /// <summary>
    /// The layout must match the native SHFILEINFO. Both strings are fixed-size inline character
    /// buffers, and 260 is MAX_PATH.
    /// </summary>
    private struct SHFILEINFO
    {
      public IntPtr hIcon;
      public int iIcon;
      public uint dwAttributes;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
      public string szDisplayName;
      [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
      public string szTypeName;
    }
    private const uint ILD_NORMAL = 0x00000000;
    private const uint SHGFI_LARGEICON = 0x000000000;
    private const uint SHGFI_SMALLICON = 0x000000001;
    private const uint SHGFI_SYSICONINDEX = 0x000004000;
    private const int SM_CXICON = 11; 
    private const int SM_CXSMICON = 49;
    private const int SM_CYICON = 12;
    private const int SM_CYSMICON = 50;

    [DllImport("coredll.dll")]
    static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbSizeFileInfo, uint uFlags);

    [DllImport("coredll.dll")]
    static extern int DestroyIcon(IntPtr hIcon);
    [DllImport("coredll.dll")]
    static extern IntPtr ImageList_GetIcon(IntPtr himl, int i, uint flags);

    [DllImport("coredll.dll")]
    static extern int GetSystemMetrics(int nIndex);

    // keeps track of which icons we already have: by shell index, thumbnails by path
    Dictionary<object, int> shellIndexToOurIndex = new Dictionary<object, int>();

    public ImageList ImageList;
    /// <summary>
    /// When true, jpg, gif, bmp and png files get a thumbnail built from the file itself instead of
    /// the shell icon.
    /// </summary>
    public bool AllowThumbnails = false;
    public enum IconSize : int{ Details = 0,
                                LargeIcon = 1,
                                List = 2,
                         SmallIcon = 3 };
    IconSize Size;
    
    // ctor creates an image list sized for the requested icons
    public ShellIconCache(IconSize iconsize)
		{
      int widthMetric = 0;
      int heightMetric = 0;
      Size = iconsize;
      // Only LargeIcon uses the large icon metrics; every other size uses the small ones. The
      // image list is sized to match, so icons keep their system size.
      if (iconsize == IconSize.LargeIcon)
      {
          widthMetric = SM_CXICON;
          heightMetric = SM_CYICON;
      }
      else
      {
          widthMetric = SM_CXSMICON;
          heightMetric = SM_CYSMICON;
      }
        int iconwidth = GetSystemMetrics(widthMetric);
      int iconheight = GetSystemMetrics(heightMetric);
        ImageList = new ImageList();
        this.ImageList.ImageSize = new Size(iconwidth, iconheight);
    }
        // given a path we return an index into our image list
    // we will add the icon to our list if it doesn't exist already
    public int this[string path]
		{ get 
			{ // Get shell icons
				// Returns the image list index for path and adds the icon the first time it is
				// seen. Shell icons are keyed by system index (an int) and thumbnails by path (a
				// string), so the two kinds of key can't collide in the shared dictionary.
				SHFILEINFO shfi = new SHFILEINFO();
        IntPtr shil = IntPtr.Zero;
        object key = 0;

				// if we haven't already add this icon to our image list and our
        // lookup table
        string ext = Path.GetExtension(path);
        if ((!AllowThumbnails) || (ext.ToLower() != ".jpg" && ext.ToLower() != ".gif" && ext.ToLower() != ".bmp" && ext.ToLower() != ".png" ) )
        {
          if (Size == IconSize.LargeIcon)
          {
            // With SHGFI_SYSICONINDEX, the return value is the system image list handle and
            // shfi.iIcon is the index within that list.
            shil = SHGetFileInfo(path, 0, ref shfi, (uint)Marshal.SizeOf(shfi),
              SHGFI_SYSICONINDEX);
          }
          else
          {
            shil = SHGetFileInfo(path, 0, ref shfi, (uint)Marshal.SizeOf(shfi),
              SHGFI_SYSICONINDEX | SHGFI_SMALLICON);
          }

          // Many files share one system icon, so only indexes not seen before are copied.
          if (!shellIndexToOurIndex.ContainsKey(shfi.iIcon))
          {
            // ImageList_GetIcon returns a new icon handle, which is destroyed once the image is
            // added.
            IntPtr handle = ImageList_GetIcon(shil, shfi.iIcon, ILD_NORMAL);
            Icon myIcon = Icon.FromHandle(handle);
            // Count, read before Add, is the position the new image will take.
            shellIndexToOurIndex.Add(shfi.iIcon, ImageList.Images.Count);
            ImageList.Images.Add(myIcon);
            DestroyIcon(handle);
          }
          key = shfi.iIcon;
        }
        else
        {
          if (!shellIndexToOurIndex.ContainsKey(path))
          {
            // Adds one entry per distinct image path, so the list grows with the number of
            // different images shown.
            IntPtr handle = BMPtoIcon.CreateIcon(new Bitmap(path));
            Icon myIcon = Icon.FromHandle(handle);
            shellIndexToOurIndex.Add(path, ImageList.Images.Count);
            ImageList.Images.Add(myIcon);
            DestroyIcon(handle);
          }
          key = path;

        }
        return shellIndexToOurIndex[key];
      }
		}
	}
}
