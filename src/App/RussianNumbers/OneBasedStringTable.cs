/*
 * Keeps 150 strings reachable by indices 1 to 150, where the indexer subtracts one to reach the
 * zero-based backing array. Construction writes "" into each slot, Clone copies every slot into a
 * separate instance, and the two equality operators scan the slots in order and decide on the
 * first difference.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace App.RussianNumbers
{
  public sealed partial class OneBasedStringTable : IEnumerable, IEnumerable<string>
  { 
    public const int UpperIndex = 150;

    public string[] NullBasedArray;

    void Init()
    {}

    public OneBasedStringTable()
    { 
      NullBasedArray = new string[UpperIndex];
      
      for (int i = 0; i < UpperIndex; ++i) 
      {
        // Each slot begins as an empty string, never null.
        NullBasedArray[i] = "";
      }
    }

    public OneBasedStringTable Clone()
    { 
      OneBasedStringTable res = new OneBasedStringTable();
      Array.Copy(NullBasedArray, res.NullBasedArray, UpperIndex);
      return res;
    }

    [System.Runtime.CompilerServices.IndexerName("index")]

    internal string this[int param]
    { 
      get 
      { 
        // Index 150 maps to slot 149; 0 makes the access throw.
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

    public static bool operator == (OneBasedStringTable a, OneBasedStringTable b)
    { 
      // Comparison is by string content, slot by slot.
      for (int i = 0; i < UpperIndex; ++i) 
      {
        if (a.NullBasedArray[i] != b.NullBasedArray[i]) 
        {
          return false;
        }
      }
      return true;
    }

    public static bool operator != (OneBasedStringTable a, OneBasedStringTable b)
    { 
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
