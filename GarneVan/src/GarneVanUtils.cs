/*
 * Static helpers for finding directories, comparing dates, formatting time spans and byte counts
 * as readable text, and reading the machine name. The methods keep no shared state and never call
 * one another, so they can be used in any order.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Reflection;


namespace GarneVan
{
  /// <summary>
  /// Class with common static methods that are useful for a lot of purposes
  /// </summary>
  public class GarneVanUtils
  {
    /// <summary>
    /// Gets a directory from a file's path
    /// </summary>
    /// <param name="executablePath">Path of a file from which you want the directory</param>
    /// <returns>The directory from a path of a file, e.g. input "C:\file.txt" gives "C:\", and input
    /// "C:\folder\filename.txt" gives "C:\folder"</returns>
    public static string getApplicationDir(string executablePath)
    {
      // FileInfo resolves a relative path against the current working directory first, so a
      // relative input still yields an absolute directory.
      return new FileInfo(executablePath).Directory.FullName;
    }


    /// <summary>
    /// Returns the folder of the assembly file that contains GarneVanUtils, which may differ from
    /// the folder of the launched executable.
    /// </summary>
    public static string getApplicationDir()
    {
      return System.IO.Path.GetDirectoryName(Assembly.GetAssembly(typeof(GarneVanUtils)).Location);
    }


    public static bool isDateAfter(DateTime dt1, DateTime dt2)
    {
      int iCompare = dt1.CompareTo(dt2);

      // Only a strictly later date returns true; equal dates return false.
      if (iCompare > 0)
        return true;

      return false;
    }


    public static string formatTimeSpan(TimeSpan ts, bool showMilliseconds)
    {
      StringBuilder sbFormat = new StringBuilder();

      // The separator stays empty until the first unit is written, so the text never starts with a
      // comma.
      string strSeparator = "";

      // Zero parts are skipped: one day, zero hours and five minutes gives "1 days, 5 minutes". A
      // zero or negative span gives an empty string.
      if (ts.Days > 0)
      {
        sbFormat.Append(ts.Days);
        sbFormat.Append(" days");
        strSeparator = ", ";
      }

      if (ts.Hours > 0)
      {
        sbFormat.Append(strSeparator);
        sbFormat.Append(ts.Hours);
        sbFormat.Append(" hours");
        strSeparator = ", ";
      }

      if (ts.Minutes > 0)
      {
        sbFormat.Append(strSeparator);
        sbFormat.Append(ts.Minutes);
        sbFormat.Append(" minutes");
        strSeparator = ", ";
      }

      if (ts.Seconds > 0)
      {
        sbFormat.Append(strSeparator);
        sbFormat.Append(ts.Seconds);
        sbFormat.Append(" seconds");
        strSeparator = ", ";
      }

      if (showMilliseconds == true)
      {
        if (ts.Milliseconds > 0)
        {
          sbFormat.Append(strSeparator);
          sbFormat.Append(ts.Milliseconds);
          sbFormat.Append(" ms");
          strSeparator = ", ";
        }
      }

      return sbFormat.ToString();
    }

    public static string formatBytes(long bytes)
    {
      // Values below 1024, including negative ones, are printed as a plain byte count.
      if (bytes >= 1024)
      {
        double fKilos = ((double)bytes) / 1024.0;
        double fMegas = fKilos / 1024.0;
        double fGigas = fMegas / 1024.0;
        double fTeras = fGigas / 1024.0;

        // Each unit is chosen only when the value is strictly above 1, so exactly 1048576 bytes
        // gives "1,024.00 KB" rather than "1.00 MB". 1536 bytes gives "1.50 KB". The grouping and
        // decimal marks follow the current culture.
        if (fTeras > 1)
          return fTeras.ToString("N2") + " TB";
        else if (fGigas > 1)
          return fGigas.ToString("N2") + " GB";
        else if (fMegas > 1)
          return fMegas.ToString("N2") + " MB";
        else
          return fKilos.ToString("N2") + " KB";
      }
      else
        return bytes + " bytes";
    }


    public static string GetHostname()
    {
      return System.Environment.MachineName;
    }
  }

}
