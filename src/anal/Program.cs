/*
 * Gathers C# and C++ source files from a directory tree into one flat temporary folder and runs an
 * external analyzer over them. Main empties and recreates the store, then Sweep walks folders
 * depth-first and copies matching files from each. The analyzer then runs inside the store, and
 * its captured output is printed.
 */
using System;
using System.IO;
using System.Diagnostics;
using analSweep.Properties;

namespace anal
{
  public class sweep
  {
    /// <summary>
    /// Main sets this before Sweep runs, and copySourceFiles relies on it being non-null.
    /// </summary>
    static string tempStorePath = null;

    static bool sourceCode(string file)
    {
      switch (Path.GetExtension(file))
      {
        case ".h": return true;
        case ".hpp": return true;
        case ".cpp": return true;
        case ".cs": return true;
      }
      return false;
    }
    /// <summary>
    /// Copies the source files found directly in a directory
    /// into the temporary store.
    /// </summary>
    /// <param name="Dir">
    /// Directory whose files are examined.
    /// </param>
    static void copySourceFiles(string Dir)
    {
      // Skips the store itself, which lies under "." by default, so copies are not read back into
      // it.
      if (Path.GetFullPath(Dir) == Path.GetFullPath(tempStorePath)) return;
      string[] f = Directory.GetFiles(Dir);
      foreach (string file in f)
      {
        if (sourceCode(file))
          try
          {
            // Files are flattened by name, so same-named files from different folders overwrite
            // each other and the last one visited stays.
            File.Copy(file, tempStorePath + "/" + Path.GetFileName(file), true);
          }
          catch { }
      }
    }
    static void Sweep(string Dir)
    {
      copySourceFiles(Dir);
      String[] d = Directory.GetDirectories(Dir);
      foreach (string dir in d)
        Sweep(dir);
    }

    static void Main(string[] args)
    {
      tempStorePath = "./$temp";
      if (Directory.Exists(tempStorePath))
      {
        String[] f = Directory.GetFiles(tempStorePath);
        foreach (string file in f)
          File.Delete(file);
        // Files are deleted first because Directory.Delete without the recursive flag needs an
        // empty directory.
        Directory.Delete(tempStorePath);
      }
      Directory.CreateDirectory(tempStorePath);

      string Dir = ".";
      if (args.Length > 0)
        Dir = args[0];
      Sweep(Dir);


      // Run the process with the specific filename and arguments 
      String analPath = Settings.Default.StartPath + "/anal.exe";
      String Args = "/c *.cs *.h *.cpp";
      ProcessStartInfo startInfo = new ProcessStartInfo(analPath, Args);
      startInfo.UseShellExecute = false;
      startInfo.RedirectStandardOutput = true;
      startInfo.WorkingDirectory = tempStorePath;
      Process process = new Process();
      process.StartInfo = startInfo;
      if (!process.Start())
        Console.Write("\n  {0} failed to start\n", analPath);
      // Output is read to the end before waiting, so a full pipe cannot block the child while the
      // parent waits.
      string result = process.StandardOutput.ReadToEnd();
      process.WaitForExit();

      // Display the process output.
      Console.Write("\n{0}\n", result);
    }
  }
}
