/*
 * A serializable exception that carries only a message and adds nothing beyond Exception.
 */
using System;

namespace PELSANIA.RALSAVEL.Common.Core.Exceptions
{
	[Serializable]
	public class APICallException : Exception
	{
		public APICallException(String message) : base(message) { }
	}
}
