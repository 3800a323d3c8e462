// Stand-in for the code analyzer anal.exe that analSweep starts, which these machines lack.
// For each file that the pattern arguments match in the working folder it writes the file's
// name and its number of lines; arguments that begin with '/' are options and are ignored.
using System;
using System.IO;

namespace anal
{
  public class Program
  {
    static void Main(string[] args)
    {
      foreach (string pattern in args)
      {
        if (pattern.StartsWith("/"))
          continue;
        string[] f = Directory.GetFiles(".", pattern);
        Array.Sort(f, StringComparer.Ordinal);
        foreach (string file in f)
          Console.WriteLine("{0} {1}", Path.GetFileName(file), File.ReadAllLines(file).Length);
      }
    }
  }
}
