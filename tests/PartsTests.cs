/*
 * Checks the words kl_milrd gives for a three-digit billions group, and that DoubleArray151 and
 * OneBasedStringList clone into separate storage and compare slot by slot.
 */
using App.RussianNumbers;
using MathTrainer;
using Xunit;

namespace Tests
{
  public class PartsTests
  {
    [Theory]
    [InlineData(321, "триста двадцать один миллиард ")]
    [InlineData(300, "триста миллиардов ")]
    [InlineData(312, "триста двенадцать миллиардов ")]
    [InlineData(20, " двадцать миллиардов ")]
    [InlineData(104, "сто четыре миллиарда ")]
    [InlineData(0, "")]
    public void BillionsGroupIsSpokenWithTheBillionWordDeclined(int group, string words)
    {
      Assert.Equal(words, ArithmeticQuiz.kl_milrd(group));
    }

    [Fact]
    public void MarkTableComparesBySlotsAndClonesApart()
    {
      var marks = new DoubleArray151();
      DoubleArray151 copy = marks.Clone();
      Assert.True(marks == copy);
      Assert.False(marks != copy);
      // Writing into the clone's last slot leaves the original at 0, so the clone owns storage of
      // its own.
      copy.NullBasedArray[150] = 10;
      Assert.Equal(0, marks.NullBasedArray[150]);
      Assert.True(marks != copy);
      Assert.False(marks == copy);
      DoubleArray151 same = marks;
      // A NaN slot never equals itself, so even a second reference to the same table compares
      // unequal.
      marks.NullBasedArray[7] = double.NaN;
      Assert.False(marks == same);
      Assert.True(marks != same);
    }

    [Fact]
    public void TitleListComparesBySlotsAndClonesApart()
    {
      var titles = new OneBasedStringList();
      OneBasedStringList copy = titles.Clone();
      Assert.True(titles == copy);
      Assert.False(titles != copy);
      // The list's top slot starts empty, and the clone's write leaves the original's slot at "".
      copy.NullBasedArray[OneBasedStringList.UpperIndex - 1] = "Квадрат и куб числа";
      Assert.Equal("", titles.NullBasedArray[OneBasedStringList.UpperIndex - 1]);
      Assert.True(titles != copy);
      Assert.False(titles == copy);
    }
  }
}
