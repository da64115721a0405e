// Stand-in for mat-5.exe, the next program of the series, which the exit screen starts.
// It only reports that it was started.
class Program
{
  static void Main()
  {
    System.Console.WriteLine("mat-5.exe started");
  }
}
