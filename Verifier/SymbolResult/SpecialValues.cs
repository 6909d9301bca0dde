namespace Verifier.SymbolResult
{
	/// <summary>
	/// Some truly workaround.
	/// </summary>
	public class SpecialValues
	{
		/// <summary>
		/// Sets or gets  the special character to identify GoldenGate 2D values.
		/// </summary>
		public static int NotAvailable2D
		{
			get
			{
				return _notAvailable2D;
			}
			set 
			{
				_notAvailable2D = value;
			}
		}
        /// <summary>
        /// Sets or gets the special character to identify GoldenGate 1D values.
        /// </summary>
        public static int NotAvailable1D
        {
            get
            {
                return _notAvailable1D;
            }
            set
            {
                _notAvailable1D = value;
            }
        }
        /// <summary>
        /// Sets or gets the special character to identify GoldenGate null values.
        /// </summary>
        public static int NullValue
        {
            get
            {
                return _nullValue;
            }
            set
            {
                _nullValue = value;
            }
        }
        /// <summary>
        /// Creates new instance.
        /// </summary>
        public SpecialValues()
		{
		}

		/// <summary>
		/// These sentinel values are outside normal measurement ranges. They can be changed at
		/// runtime and apply to the whole process, because they are static.
		/// </summary>
		private static int _notAvailable2D = -99999;
        private static int _notAvailable1D = -99999;
        private static int _nullValue = -999999;
		/// <summary>
		/// Used to mark missing parameters..
		/// </summary>
		public static readonly int NotExists = -999;


		/// <summary>
		/// Sets or gets the string the shows the missing value in decoder tab.
		/// </summary>
		public static readonly string NotAvailableString = "N/A";
	}
}
