/*
 * Holds a fixed block of 151 doubles addressed from 0 to 150, with copying, enumeration and
 * element-by-element comparison. Clone builds a fresh instance and copies all 151 values into its
 * own array, so later writes to either copy do not reach the other.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace App.RussianNumbers
{
  public sealed partial class DoubleArray151 : IEnumerable, IEnumerable<double>
  { 
    public double[] NullBasedArray;

    void Init()
    {}

    public DoubleArray151()
    { 
      // A new instance starts with every element at 0.0.
      NullBasedArray = new double[151];
    }

    public DoubleArray151 Clone()
    { 
      DoubleArray151 res = new DoubleArray151();
      Array.Copy(NullBasedArray, res.NullBasedArray, 151);
      return res;
    }

    [System.Runtime.CompilerServices.IndexerName("index")]

    internal double this[int param]
    { 
      get 
      { 
        // The index is used unchanged, so valid indices run from 0 to 150; any other value makes
        // the array access throw.
        return NullBasedArray[param - 0];
      }
      set 
      { 
        NullBasedArray[param - 0] = value;
      }
    }
    
    public IEnumerator GetEnumerator()
    {
      return ((IEnumerable)NullBasedArray).GetEnumerator();
    }

    IEnumerator<double> IEnumerable<double>.GetEnumerator()
    {
      return ((IEnumerable<double>)NullBasedArray).GetEnumerator();
    }

    public static bool operator == (DoubleArray151 a, DoubleArray151 b)
    { 
      // Values are compared in order and the first mismatch decides the result; a NaN element
      // never equals anything, so it makes two arrays unequal.
      for (int i = 0; i < 151; ++i) 
      {
        if (a.NullBasedArray[i] != b.NullBasedArray[i]) 
        {
          return false;
        }
      }
      return true;
    }

    public static bool operator != (DoubleArray151 a, DoubleArray151 b)
    { 
      for (int i = 0; i < 151; ++i) 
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
