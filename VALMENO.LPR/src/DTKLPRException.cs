/*
 * Exception type whose three constructors pass no arguments, a message, or a message and inner
 * exception to Exception.
 */
using System;

namespace VALMENO.LPR
{
	public class DTKLPRException : Exception
	{
		public DTKLPRException()
		{
		}
		public DTKLPRException(string message) : base(message)
		{
		}

		public DTKLPRException(string message, Exception inner) : base(message, inner)
		{
		}
	}
}
