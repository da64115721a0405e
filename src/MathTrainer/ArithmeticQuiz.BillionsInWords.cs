/*
 * Spells out in Russian a count of billions given as a three-digit group: words for hundreds, tens
 * and units, then the billion word in the grammatical form that number requires. The single method
 * builds one string in three passes (hundreds, then tens, then teens or units), each appending to
 * the text before it. For values from 1 to 999 the billion word is added exactly once, by
 * whichever pass handles the last nonzero part.
 */
using System.Runtime.ExceptionServices;


namespace MathTrainer
{
 public partial class ArithmeticQuiz

  {



    /// <summary>
    /// Only a hundreds digit of 1 to 9 (ed / 100) is worded, so for 1234 the result is just "
    /// тридцать четыре миллиарда ". Negative input matches no case and returns an empty string.
    /// </summary>
    public static string  kl_milrd(int ed)
    {
      string h = "";
      // This condition comes down to ed % 100 == 0: nothing follows the hundreds, so the hundreds
      // word carries the billion word itself, e.g. 300 gives "триста миллиардов ".
      if (ed % 100/10 == 0 && (ed%100<10 || ed%100>19) && ed%10==0)
      
          switch (ed / 100)
          {
              case 1:
                  h = "сто миллиардов ";
                  break;
              case 2:
                  h = "двести миллиардов ";
                  break;
              case 3:
                  h = "триста миллиардов ";
                  break;
              case 4:
                  h = "четыреста миллиардов ";
                  break;
              case 5:
                  h = "пятьсот миллиардов ";
                  break;
              case 6:
                  h = "шестьсот миллиардов ";
                  break;
              case 7:
                  h = "семьсот миллиардов ";
                  break;
              case 8:
                  h = "восемьсот миллиардов ";
                  break;
              case 9:
                  h = "девятьсот миллиардов ";
                  break;
          }
    else

    { switch (ed / 100)
        {
            case 1:
                h = "сто";
                break;
            case 2:
                h = "двести";
                break;
            case 3:
                h = "триста";
                break;
            case 4:
                h = "четыреста";
                break;
            case 5:
                h = "пятьсот";
                break;
            case 6:
                h = "шестьсот";
                break;
            case 7:
                h = "семьсот";
                break;
            case 8:
                h = "восемьсот";
                break;
            case 9:
                h = "девятьсот";
                break;

            }
               
        }


        // A zero units digit means the tens word ends the number, so it takes the billion word.
        // Tens digit 1 has no case here because 10 is handled by the teens switch below: 110
        // becomes "сто" and then " десять миллиардов ".
        if (ed % 10 == 0 )
        switch (ed % 100/10)   {  

            case 2:
                h += " двадцать миллиардов ";
                break;
            case 3:
                 h += " тридцать миллиардов ";
                break;
            case 4:
                h += " сорок миллиардов ";
                break;
            case 5:
                 h += " пятьдесят миллиардов ";
                break;
            case 6:
                h += " шестьдесят миллиардов ";
                break;
            case 7:
                h += " семьдесят миллиардов ";
                break;
            case 8:
                h += " восемьдесят миллиардов ";
                break;
            case 9:
                 h += " девяносто миллиардов ";
                break;
        }
    else
        switch (ed % 100/10)   {
          

            // Units follow, so the tens word stays bare. For 342 this appends " сорок".
            case 2:
                h += " двадцать";
                break;
            case 3:
                h += " тридцать";
                break;
            case 4:
                h += " сорок";
                break;
            case 5:
                h += " пятьдесят";
                break;
            case 6:
                h += " шестьдесят";
                break;
            case 7:
                h += " семьдесят";
                break;
            case 8:
                h += " восемьдесят";
                break;
            case 9:
                h += " девяносто";
                break;
        }

        // Remainders 10 to 19 are single Russian words, so they replace the units lookup. This
        // also covers tens digit 1, which the tens switches above skip.
        switch (ed % 100)
        {
            case 10:
                h += " десять миллиардов ";
                break;
            case 11:
                h += " одиннадцать миллиардов ";
                break;
            case 12:
                h += " двенадцать миллиардов ";
                break;
            case 13:
                h += " тринадцать миллиардов ";
                break;
            case 14:
                h += " четырнадцать миллиардов ";
                break;
            case 15:
                h += " пятнадцать миллиардов ";
                break;
            case 16:
                h += " шестнадцать миллиардов ";
                break;
            case 17:
                h += " семнадцать миллиардов ";
                break;
            case 18:
                h += " восемнадцать миллиардов ";
                break;
            case 19:
                h += " девятнадцать миллиардов ";
                break;

            default:
                // The last digit picks the billion form: 1 takes "миллиард", 2 to 4 take
                // "миллиарда", 5 to 9 take "миллиардов", so 342 ends as "триста сорок два
                // миллиарда ". Units 0 appends nothing, because an earlier pass has already added
                // the billion word.
                switch (ed % 10)
                {
                    case 1:
                        h += " один миллиард ";
                        break;
                    case 2:
                        h += " два миллиарда ";
                        break;
                    case 3:
                        h += " три миллиарда ";
                        break;
                    case 4:
                        h += " четыре миллиарда ";
                        break;
                    case 5:
                        h += " пять миллиардов ";
                        break;
                    case 6:
                        h += " шесть миллиардов ";
                        break;
                    case 7:
                        h += " семь миллиардов ";
                        break;
                    case 8:
                        h += " восемь миллиардов ";
                        break;
                    case 9:
                        h += " девять миллиардов ";
                        break;
                }
                break;

        }
        // The result keeps a trailing space, and also a leading one when ed is below 100, e.g. "
        // пять миллиардов " for 5. An input of 0 gives an empty string.
        return h;

        


    }
}



}
