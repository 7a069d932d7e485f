/*
 * Formats a byte count as a rounded whole number of the largest 1024-based unit it strictly
 * exceeds.
 */
namespace dorneDex.OpenFileDialog
{
    class FileHelper
  {
        private static readonly long kilobyte = 1024;
        private static readonly long megabyte = 1024 * kilobyte;
    private static readonly long gigabyte = 1024 * megabyte;
        private static readonly long terabyte = 1024 * gigabyte;

    public static string ToByteString(long bytes)
    {
      // Strict comparisons keep exactly 1024 as "1024 Bytes", while 3000 gives 2.93, which the
      // format prints as "3 KB".
      if (bytes > terabyte)
      {
        return ((double)bytes / terabyte).ToString("0 TB");
      }
      else if (bytes > gigabyte)
      {
          return ((double)bytes / gigabyte).ToString("0 GB");
      }
      else if (bytes > megabyte)
      {
          return ((double)bytes / megabyte).ToString("0 MB");
      }
      else if (bytes > kilobyte)
      {
        return ((double)bytes / kilobyte).ToString("0 KB");
      }
        

      return bytes + " Bytes";
    }
  }
}
