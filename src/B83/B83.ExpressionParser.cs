using System;

namespace B83.ExpressionParser
{
	#region delegate

	/// <summary>This delegate is a prototype for all expression methods. 
	///  Although aParams is declared as params (which allows you to just add multiple arguments) 
	/// you should pay attention to the restrictions listed.
	/// \note 
	///  - You should always test the number of arguments. The parser will only check for min and max args.
	///  If you declare your param list as IValue... then it'll also ensure that arguments are of the proper IValue type. 
	///  But for all other types you can only do this run-time.
	/// \see Value, VariableValue, Variable, Expression, Token
	/// </summary>
	/// <param name="aParams">It's expected to return an array of doubles!</param>
	/// <returns>Result value (IValue will be returned on evaluation as Value)</returns>
	public delegate Double ExpressionDelegate(params Double[] aParams);

	/// <summary>
	/// Counterpart of ExpressionDelegate for methods that yield several values. Because of params,
	/// callers may pass no arguments, so aParams can be an empty array.
	/// </summary>
	public delegate Double[] MultiResultDelegate(params Double[] aParams);
	#endregion delegate
	#region IValue
	/// <summary>
	/// Interface for values. This is the most important class. 
	/// Where a number is expected you always want to provide an IValue. 
	/// Only the Expression.Value getter will return a regular 'Double'.
	/// The expression parser provides 3 implementations for IValue: Variable, Value, VariableValue
	/// </summary>
	public interface IValue { Double Value { get; } }
	#endregion IValue
}
