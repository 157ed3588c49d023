/*
 * Turns adapter result codes into exceptions, so each wrapper call can check its result in one
 * line.
 */
using System;
using PoINT.TSM.Base;

namespace PoINT.TSM
{
	public class ErrorHandling
	{
		public static void EvaluateErrorCode(tsmErr errorCode, String details)
		{
			if (errorCode != tsmErr.TSME_NO_ERROR)
			{
				Error error = new Error(errorCode);
                // For code 5 and details "TsmSrvConnect", the text reads "Error: 5: m. Details:
                // Function TsmSrvConnect failed with error (5): m".
                throw new TSMException("Error: "  + (int) errorCode + ": " + error.Message + ". Details: Function " + details + " failed with error ("+ (int) errorCode + "): "+ error.Message);
			}
		}
	}
}
