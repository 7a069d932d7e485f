/* Stand-in for coredll.dll, the Windows CE system library, which no registry serves. It holds only
   the calls that dorneDex.OpenFileDialog's ShellIconCache makes while the dialog runs, with the
   signatures it declares. The system image lists hold two placeholder icons, blank, one for folders
   and one for files. Under Mono on Linux an icon handle is a libgdiplus bitmap. */
#include <sys/stat.h>

#define SM_CXICON 11
#define SM_CYICON 12
#define SM_CXSMICON 49
#define SM_CYSMICON 50
#define SHGFI_SMALLICON 0x1
#define SHGFI_SYSICONINDEX 0x4000
#define PixelFormat32bppARGB 0x26200A

typedef struct
{
    void *hIcon;
    int iIcon;
    unsigned int dwAttributes;
    char szDisplayName[260];
    char szTypeName[80];
} SHFILEINFO;

int GdipCreateBitmapFromScan0(int width, int height, int stride, int format, unsigned char *scan0, void **bitmap);
int GdipDisposeImage(void *image);

/* The system image lists; each handle points at its icons' size. */
static int large_icons = 32, small_icons = 16;

int GetSystemMetrics(int nIndex)
{
    switch (nIndex)
    {
    case SM_CXICON: case SM_CYICON: return large_icons;
    case SM_CXSMICON: case SM_CYSMICON: return small_icons;
    }
    return 0;
}

void *SHGetFileInfo(const char *pszPath, unsigned int dwFileAttributes, SHFILEINFO *psfi, unsigned int cbSizeFileInfo, unsigned int uFlags)
{
    struct stat st;
    if (!(uFlags & SHGFI_SYSICONINDEX) || stat(pszPath, &st) != 0)
        return 0;
    psfi->iIcon = S_ISDIR(st.st_mode) ? 1 : 0;
    return (uFlags & SHGFI_SMALLICON) ? &small_icons : &large_icons;
}

void *ImageList_GetIcon(int *himl, int i, unsigned int flags)
{
    void *bitmap = 0;
    if (himl)
        GdipCreateBitmapFromScan0(*himl, *himl, 0, PixelFormat32bppARGB, 0, &bitmap);
    return bitmap;
}

int DestroyIcon(void *hIcon)
{
    return GdipDisposeImage(hIcon) == 0;
}
