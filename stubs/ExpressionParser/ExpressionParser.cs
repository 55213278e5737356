// Stand-in for B83.ExpressionParser's ExpressionParser class (the library isn't here): evaluates arithmetic through NCalc.
using System;
using System.Globalization;

namespace B83.ExpressionParser
{
	public class ExpressionParser
	{
		public static double Eval(string aExpression)
		{
			object result = new NCalc.Expression(aExpression).Evaluate();
			return Convert.ToDouble(result, CultureInfo.InvariantCulture);
		}
	}
}
