/*
 * Tests run the sweep end to end in a fresh temporary folder, then check which source files land
 * flat in that folder's $temp store and which "name lineCount" lines are printed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace analSweep.Tests
{
  public class SweepTests
  {
    // Starts the program as a user would, through stubs/run, in the folder given.
    static string Run(string folder, params string[] args)
    {
      // Four levels above the test binary folder is taken as the root that holds stubs/run.
      string root = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "../../../.."));
      ProcessStartInfo startInfo = new ProcessStartInfo("bash", new[] { root + "/stubs/run" }.Concat(args));
      startInfo.RedirectStandardOutput = true;
      startInfo.WorkingDirectory = folder;
      Process process = Process.Start(startInfo);
      // Reading all output before WaitForExit keeps a full pipe from blocking the child.
      string result = process.StandardOutput.ReadToEnd();
      process.WaitForExit();
      Assert.Equal(0, process.ExitCode);
      return result;
    }

    static string NewFolder()
    {
      return Directory.CreateTempSubdirectory("analSweep").FullName;
    }

    static string[] Store(string folder)
    {
      // Sorting makes the comparison independent of GetFiles order.
      return Directory.GetFiles(folder + "/$temp").Select(Path.GetFileName).Order().ToArray();
    }

    [Fact]
    public void SweepsTreeAndPrintsAnalysis()
    {
      string folder = NewFolder();
      Directory.CreateDirectory(folder + "/tree/sub");
      File.WriteAllText(folder + "/tree/a.cpp", "1\n2\n3\n");
      File.WriteAllText(folder + "/tree/b.h", "1\n");
      File.WriteAllText(folder + "/tree/sub/c.hpp", "1\n2\n");
      File.WriteAllText(folder + "/tree/sub/d.cs", "1\n2\n3\n4\n");
      File.WriteAllText(folder + "/tree/sub/e.txt", "1\n");

      string output = Run(folder, "tree");

      // Files from tree/sub sit beside those from tree, while e.txt is left out.
      Assert.Equal(new[] { "a.cpp", "b.h", "c.hpp", "d.cs" }, Store(folder));
      Assert.Contains("d.cs 4", output);
      Assert.Contains("b.h 1", output);
      Assert.Contains("a.cpp 3", output);
      Assert.DoesNotContain("e.txt", output);
    }

    [Fact]
    public void EmptiesStoreAndSweepsCurrentFolder()
    {
      string folder = NewFolder();
      Directory.CreateDirectory(folder + "/$temp");
      File.WriteAllText(folder + "/$temp/stale.cs", "1\n");
      File.WriteAllText(folder + "/x.cs", "1\n2\n");

      // With no arguments the current folder is swept, and stale.cs must be gone afterwards.
      Run(folder);

      Assert.Equal(new[] { "x.cs" }, Store(folder));
    }
  }
}
