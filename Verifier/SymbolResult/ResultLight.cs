/*
 * Converts a status string, either its digit code or its name, to a ResultLights value, with every
 * unrecognised string, including null, giving Fail.
 */
namespace Verifier.SymbolResult
{	
	public class ResultLight
	{
		public static ResultLights Parse(string status)
		{
			switch (status)
			{
				case "0":
				case "NoDecode":
					return ResultLights.NoDecode;
				case "1":
				case "Good":
					return ResultLights.Good;
				case "2":
				case "Warning":
					return ResultLights.Warning;
				case "3":
				case "Fail":
				default:
					return ResultLights.Fail;
			}
		}
	}
}
