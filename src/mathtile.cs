/*
 * Defines the four operations and MathTile, which computes its result once in the constructor from
 * two operands and an operation. The result is read back through getters and three renderings:
 * inline text, an HTML worksheet cell and an HTML answer cell. No code changes a tile after
 * construction. For division the tile also stores the integer quotient, the remainder and a float
 * quotient, and both HTML renderings switch to a long-division layout.
 */
namespace MathDrills
{
	public enum MathOp
	{
		Addition,
		Subtraction,
		Multiplication,
		Division
	}


	public class MathTile
	{
		///////////////////////////////////////////////////////////////////////////
		///// attributes
		///////////////////////////////////////////////////////////////////////////
		private int firstNumber;
		private int secondNumber;
		private int resultNumber;
		private float fractionalResult;
		private int remainderNumber;
		private MathOp operation;
		private string opString;


		///////////////////////////////////////////////////////////////////////////
		///// construction/destruction
		///////////////////////////////////////////////////////////////////////////
		public MathTile()
		{
			// A default tile is 0 + 0, so its getters and renderings still work.
			firstNumber = 0;
			secondNumber = 0;
			resultNumber = 0;
			remainderNumber = 0;
			fractionalResult = 0f;
			operation = MathOp.Addition;
			opString = " + ";
		}


		public MathTile(int theFirst, int theSecond, MathOp theOp)
		{
			firstNumber = theFirst;
			secondNumber = theSecond;
			operation = theOp;

			switch (theOp)
			{
				case MathOp.Addition:
					resultNumber = theFirst + theSecond;
					opString = " + ";
					break;
				case MathOp.Subtraction:
					resultNumber = theFirst - theSecond;
					opString = " - ";
					break;
				case MathOp.Multiplication:
					resultNumber = theFirst * theSecond;
					opString = " x ";
					break;
				case MathOp.Division:
					// A zero divisor skips the arithmetic, which avoids a DivideByZeroException,
					// so the result, remainder and fraction all stay 0. Otherwise integer division
					// truncates: 17 / 5 gives 3 and 17 % 5 gives 2.
					if (theSecond != 0)
					{
						resultNumber = theFirst / theSecond;
						remainderNumber = theFirst % theSecond;
						// The first operand is cast so the division is done in floating point. 17 / 5
						// gives 3.4, not 3.
						fractionalResult = (float) theFirst / theSecond;
					}
					opString = " / ";
					break;
				// An integer cast to MathOp outside the four named values is treated as addition.
				default:
					resultNumber = theFirst + theSecond;
					opString = " + ";
					break;
			}

			return;
		}


		///////////////////////////////////////////////////////////////////////////
		///// accessors
		///////////////////////////////////////////////////////////////////////////
		public int getFirstNumber()
		{
			return firstNumber;
		}

	
		public int getSecondNumber()
		{
			return secondNumber;
		}
	
	
		public int getResultNumber()
		{
			return resultNumber;
		}
	

		public int getRemainderNumber()
		{
			return remainderNumber;
		}
	

		public float getFractionalResult()
		{
			return fractionalResult;
		}
	

		public string getInlineProblem()
		{
			return firstNumber.ToString() + opString + secondNumber.ToString();
		}


		public string getHtmlProblem()
		{
			// Other operations stack the first number, then the operator with the second number,
			// then a rule. Division instead shows the divisor, a bracket and the dividend under an
			// overline, followed by blank lines of working space.
			string theProblem = firstNumber.ToString() + "<br>" + opString +
				secondNumber.ToString() + "<br><hr>";

			if (operation == MathOp.Division)
			{
				theProblem = secondNumber.ToString() + "<span style=\"text-decoration: overline;\"><b>)</b>" + firstNumber.ToString() + "</span><br><br><br>";
				
				// A zero divisor replaces the whole cell with a message.
				if (secondNumber == 0)
				{
					theProblem = "<b>Div by<br>0<br>illegal</b>";
				}
			}

			return theProblem;
		}
	

		public string getHtmlProblemWithAnswer()
		{
			string theProblem;
			string theAnswer;
			// Non-breaking spaces indent the answer lines above the division bracket.
			string blanksOne = "&nbsp; &nbsp;";

			// The answer goes below the rule, so a subtraction with negatives allowed shows a
			// negative result, for example 2 - 5 gives -3.
			theProblem = firstNumber.ToString() + "<br>" + opString +
				secondNumber.ToString() + "<br><hr>" + resultNumber.ToString();
			
			if (operation == MathOp.Division)
			{
				// 17 / 5 shows "3 R 2" and then the float quotient in "f" format, which uses the
				// culture's default number of decimal digits, for example 3.40.
				theAnswer = blanksOne + resultNumber.ToString() + " R " + remainderNumber.ToString() + "<br>";
				theAnswer = theAnswer + blanksOne + fractionalResult.ToString("f") + "<br>";
				theProblem = theAnswer + secondNumber.ToString() + "<span style=\"text-decoration: overline;\"><b>)</b>" + firstNumber.ToString()
					+ "</span><br><br><br>";
					
				if (secondNumber == 0)
				{
					theProblem = "<b>Div by<br>0<br>illegal</b>";
				}
			}

			return theProblem;
		}
	
	}
}
