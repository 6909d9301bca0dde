/*
 * Maps a calibration message name to MorpheusCalibrateMessageID by exact, case-sensitive match;
 * any other string, including null, gives Unknown.
 */
using System;

namespace Verifier.Device
{
	public class MorpheusCalibrateMessages
	{
		#region public functions

		/// <summary>
		/// Parses a string to get a MorpheusCalibrateMessageID
		/// </summary>
		/// <param name="type">string</param>
		/// <returns>Result</returns>
        public static MorpheusCalibrateMessageID Parse(string type)
		{
			string test = type;
			switch(test)
			{
				case "Started":
					return MorpheusCalibrateMessageID.Started;
				case "Progress":
					return MorpheusCalibrateMessageID.Progress;
				case "Finished":
					return MorpheusCalibrateMessageID.Finished;
			}
            return MorpheusCalibrateMessageID.Unknown;
		}

		#endregion
	}
}
