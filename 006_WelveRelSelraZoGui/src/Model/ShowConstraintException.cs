/*
 * An exception that carries a ShowConstraintResult code next to the usual message and inner
 * exception, so a catcher can read the code through Result.
 */
using System;

namespace WelveRel.SelraZo.Gui.Model
{
	public class ShowConstraintException : Exception
	{
		/// <summary>
		/// Stays Unknown for the three constructors without a result argument; only the two that
		/// take one overwrite it.
		/// </summary>
		private ShowConstraintResult _result = ShowConstraintResult.Unknown;

		public ShowConstraintException()
		{
		}

		public ShowConstraintException(string message) : base(message)
		{
		}

		public ShowConstraintException(string message, Exception innerException) : base(message, innerException)
		{
		}

		public ShowConstraintException(string message, ShowConstraintResult result) : base(message)
		{
			_result = result;
		}

		public ShowConstraintException(string message, Exception innerException, ShowConstraintResult result) : base(message, innerException)
		{
			_result = result;
		}

		public ShowConstraintResult Result
		{
			get { return _result; }
		}
	}
}
