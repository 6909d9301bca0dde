namespace Verifier.Device
{
	public class XmlValueEncoding
	{
		private XmlValueEncoding()
		{
		}

		/// <summary>
		/// Parses an string to get an XmlValueEncodings
		/// </summary>
		/// <param name="encode">string</param>
		/// <returns>Result</returns>
		public static XmlValueEncodings Parse(string encode)
		{
			// Any other string, including null or different casing, is treated as ASCII.
			switch(encode)
			{
				case "Base64":
					return XmlValueEncodings.Base64;
				case "Utf8":
					return XmlValueEncodings.Utf8;
				case "Unicode":
					return XmlValueEncodings.Unicode;
				case "None":
					return XmlValueEncodings.None;
			}
			return XmlValueEncodings.ASCII;
		}
	}
}
