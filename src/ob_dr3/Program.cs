/*
 * Entry point that sets up and resets the arithmetic quiz, runs it, then makes two runtime calls.
 */
using System;

namespace ob_dr3
{
	
	public class Program
	{
		[STAThread]
		public static void Main()
		{
			MathTrainer.ArithmeticQuiz.EnsureInitialized();
			MathTrainer.ArithmeticQuiz.ResetState();
			MathTrainer.ArithmeticQuiz.RunQuiz();
			// These calls run only after RunQuiz returns.
			GraphABC_implementation______.GraphABC_implementation______.el();
			PABCSystem_implementation______.PABCSystem_implementation______.eg();
		}
	}
}
