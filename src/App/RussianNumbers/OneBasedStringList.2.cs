namespace App.RussianNumbers
{
  public sealed partial class OneBasedStringList
  { 
    public const int UpperIndex = 150;

    public string[] NullBasedArray;
  }
}
