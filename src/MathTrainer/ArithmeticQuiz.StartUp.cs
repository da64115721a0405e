/*
 * Prepares the quiz class for use. EnsureInitialized runs a one-time setup of runtime settings and
 * library units, guarded by the IsInitialized flag. ResetState blanks the string fields, sets up
 * TextFile, and creates the three array fields only where they are still null, so existing arrays
 * keep their contents.
 */
using System;  
using GraphABC;  
using App.RussianNumbers;

namespace MathTrainer
{
  public partial class ArithmeticQuiz
  { 
    public static void EnsureInitialized()
    {
      if (!IsInitialized)
      {
        // The flag is set before the setup calls, so any later call, including one made during
        // setup, returns at once.
        IsInitialized = true;
        PABCSystem.PABCSystem.IsConsoleApplication = false;
        // These entries are added only on the first call because of the guard above.
        PABCSystem.PABCSystem.__CONFIG__.Add("locale", "ru");
        PABCSystem.PABCSystem.__CONFIG__.Add("full_locale", "ru-RU");
        PABCSystem_implementation______.PABCSystem_implementation______.dw();
        PABCExtensions_implementation______.PABCExtensions_implementation______.dz();
        GraphABCHelper_implementation______.GraphABCHelper_implementation______.ea();
        GraphABC_implementation______.GraphABC_implementation______.eb();
      }
    }

    public static void ResetState()
    {
      sa = "";
      sb = "";
      sc = "";
      sd = "";
      se = "";
      sf = "";
      z_zn = "";
      otmetka = "";
      BufferX = "";
      strx1 = "";
      zn = "";
      SignAlternate = "";
      prim = "";
      cc = "";
      pr1 = "";
      pr2 = "";
      pr3 = "";
      pr4 = "";
      pr5 = "";
      pr6 = "";
      pr7 = "";
      sed1 = "";
      sed2 = "";
      sed3 = "";
      st = "";
      nom_zads = "";
      PABCSystem.PABCSystem.TextFileInit(ref TextFile);
      // The cast to object compares references directly and skips OneBasedStringList's ==
      // operator, which reads NullBasedArray from both arguments and so cannot take null.
      if (
      (object)tema == null
      )
        tema = new OneBasedStringList();
      if (
      (object)prim1 == null
      )
        prim1 = new OneBasedStringList();
      if (
      (object)otm == null
      )
        otm = new DoubleArray151();
    }
  }

  /// <summary>
  /// A marker attribute with no members; it carries no data.
  /// </summary>
  public class ExerciseAttribute : Attribute
  {
  }
}
