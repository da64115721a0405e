/*
 * Stores 150 strings under one-based indices, translating index i to backing slot i - 1. Every
 * slot is set to "" on construction. Clone gives an independent array holding the same string
 * references, and == and != walk all 150 slots comparing text.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace App.RussianNumbers
{
  public sealed partial class OneBasedStringList : IEnumerable, IEnumerable<string>
  { 
    public const int UpperIndex = 150;

    public string[] NullBasedArray;

    void Init()
    {}

    public OneBasedStringList()
    { 
      NullBasedArray = new string[UpperIndex];
      
      for (int i = 0; i < UpperIndex; ++i) 
      {
        // Empty strings here mean a fresh list compares equal to another fresh list.
        NullBasedArray[i] = "";
      }
    }

    public OneBasedStringList Clone()
    { 
      OneBasedStringList res = new OneBasedStringList();
      Array.Copy(NullBasedArray, res.NullBasedArray, UpperIndex);
      return res;
    }

    [System.Runtime.CompilerServices.IndexerName("index")]

    internal string this[int param]
    { 
      get 
      { 
        // Valid indices are 1 to 150; for example index 3 reaches slot 2.
        return NullBasedArray[param - 1];
      }
      set 
      { 
        NullBasedArray[param - 1] = value;
      }
    }
    
    public IEnumerator GetEnumerator()
    {
      return ((IEnumerable)NullBasedArray).GetEnumerator();
    }

    IEnumerator<string> IEnumerable<string>.GetEnumerator()
    {
      return ((IEnumerable<string>)NullBasedArray).GetEnumerator();
    }

    public static bool operator == (OneBasedStringList a, OneBasedStringList b)
    { 
      // The loop stops at the first slot whose text differs.
      for (int i = 0; i < UpperIndex; ++i) 
      {
        if (a.NullBasedArray[i] != b.NullBasedArray[i]) 
        {
          return false;
        }
      }
      return true;
    }

    public static bool operator != (OneBasedStringList a, OneBasedStringList b)
    { 
      // Returns true as soon as one slot differs, false only after all 150 match.
      for (int i = 0; i < UpperIndex; ++i) 
      {
        if (a.NullBasedArray[i] != b.NullBasedArray[i]) 
        {
          return true;
        }
      }
      return false;
    }
  }
}
