namespace App.RussianNumbers
{
  public sealed partial class OneBasedStringBuffer
  { 
    public const int UpperIndex = 150;

    public string[] NullBasedArray;
  }
}
