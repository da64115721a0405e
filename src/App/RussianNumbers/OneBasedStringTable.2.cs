namespace App.RussianNumbers
{
  public sealed partial class OneBasedStringTable
  { 
    public const int UpperIndex = 150;

    public string[] NullBasedArray;
  }
}
