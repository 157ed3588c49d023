using System;
using System.Runtime.Serialization;

namespace PoINT.TSM
{
	/// <summary>
	/// Thrown for every nonzero native error code; the message carries the numeric code and native
	/// text.
	/// </summary>
	public class TSMException : ApplicationException
	{
			public TSMException() { }
		
		    public TSMException(string message) : base(message) { }
			
		    public TSMException(string message, Exception inner) : base(message, inner) { }
		    protected TSMException( SerializationInfo info, StreamingContext context ) : base( info, context ) { }
	}
}
