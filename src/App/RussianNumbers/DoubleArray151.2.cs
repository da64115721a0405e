namespace App.RussianNumbers
{
  public sealed partial class DoubleArray151
  { 
    public double[] NullBasedArray;
  }
}
