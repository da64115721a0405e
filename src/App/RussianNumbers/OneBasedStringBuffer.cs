/*
 * Holds 150 strings addressed from 1 to 150 through an indexer that maps index i to slot i - 1 of
 * the backing array. The constructor fills every slot with an empty string, so reads and
 * comparisons start from "" rather than null. Clone copies all 150 references into a new instance,
 * and the equality operators compare the strings slot by slot.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace App.RussianNumbers
{
  public sealed partial class OneBasedStringBuffer : IEnumerable, IEnumerable<string>
  { 
    public const int UpperIndex = 150;

    public string[] NullBasedArray;

    void Init()
    {}

    public OneBasedStringBuffer()
    { 
      NullBasedArray = new string[UpperIndex];
      
      for (int i = 0; i < UpperIndex; ++i) 
      {
        // Without this fill, untouched slots would stay null.
        NullBasedArray[i] = "";
      }
    }

    public OneBasedStringBuffer Clone()
    { 
      OneBasedStringBuffer res = new OneBasedStringBuffer();
      Array.Copy(NullBasedArray, res.NullBasedArray, UpperIndex);
      return res;
    }

    [System.Runtime.CompilerServices.IndexerName("index")]

    internal string this[int param]
    { 
      get 
      { 
        // Index 1 reads slot 0 and 150 reads slot 149; 0 or 151 makes the array access throw.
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

    public static bool operator == (OneBasedStringBuffer a, OneBasedStringBuffer b)
    { 
      // Strings compare by content through the string == operator; the first differing slot
      // settles the answer.
      for (int i = 0; i < UpperIndex; ++i) 
      {
        if (a.NullBasedArray[i] != b.NullBasedArray[i]) 
        {
          return false;
        }
      }
      return true;
    }

    public static bool operator != (OneBasedStringBuffer a, OneBasedStringBuffer b)
    { 
      // This mirrors == with the results swapped, so exactly one of the two operators is true for
      // any pair.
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
