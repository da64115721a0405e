// Stand-in for the PABCSystem runtime unit and the start and finish of the PABCSystem and
// PABCExtensions units: only the members that the program calls, written from its callers.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Threading;

namespace PABCSystem
{
  /// <summary>
  /// The text-file type. The program only initialises its file and never opens it.
  /// </summary>
  public class Text
  {
  }

  public static class PABCSystem
  {
    static readonly Random generator = new Random();

    public static bool IsConsoleApplication = true;

    public static Dictionary<string, object> __CONFIG__ = new Dictionary<string, object>();

    public static void TextFileInit(ref Text f)
    {
      f = new Text();
    }

    public static void Str(long x, ref string s)
    {
      s = x.ToString(CultureInfo.InvariantCulture);
    }

    public static void Str(double x, ref string s)
    {
      s = x.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// A whole number from 0 to n - 1.
    /// </summary>
    public static int Random(int n)
    {
      lock (generator)
        return generator.Next(n);
    }

    /// <summary>
    /// A whole number from a to b, both included.
    /// </summary>
    public static int Random(int a, int b)
    {
      lock (generator)
        return generator.Next(a, b + 1);
    }

    public static int Length(string s)
    {
      return s == null ? 0 : s.Length;
    }

    public static char Chr(int code)
    {
      return (char)code;
    }

    public static int Ord(char c)
    {
      return c;
    }

    /// <summary>
    /// count characters from index, counting from 1; what lies past the end is left out.
    /// </summary>
    public static string Copy(string s, int index, int count)
    {
      if (index > s.Length)
        return "";
      return s.Substring(index - 1, Math.Min(count, s.Length - index + 1));
    }

    public static void Delete(ref string s, int index, int count)
    {
      if (index <= s.Length)
        s = s.Remove(index - 1, Math.Min(count, s.Length - index + 1));
    }

    public static string ClipShortString(string s, int n)
    {
      return s.Length <= n ? s : s.Substring(0, n);
    }

    public static long Round(double x)
    {
      return (long)Math.Round(x, MidpointRounding.AwayFromZero);
    }

    public static int Sqr(int x)
    {
      return x * x;
    }

    public static void Sleep(int ms)
    {
      Thread.Sleep(ms);
    }

    public static void Exec(string file)
    {
      Process.Start(file);
    }
  }
}

namespace PABCSystem_implementation______
{
  public static class PABCSystem_implementation______
  {
    public static void dw()
    {
      // Nothing to set up: the runtime's state is ready when its class is loaded.
    }

    public static void eg()
    {
      Console.Out.Flush();
    }
  }
}

namespace PABCExtensions_implementation______
{
  public static class PABCExtensions_implementation______
  {
    public static void dz()
    {
      // Nothing to set up: the extensions unit has no state.
    }
  }
}
