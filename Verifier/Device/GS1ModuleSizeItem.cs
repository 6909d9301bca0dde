namespace Verifier.Device
{
    /// <summary>
    /// Holds one module-size entry built from text fields: an index, a label string, a description
    /// code and a min/max tolerance pair.
    /// </summary>
    public class GS1ModuleSizeItem
    {
        int _index;

        public int ItemIndex
        {
            get { return _index; }
            set { _index = value; }
        }

        string _itemstring;

        public string ItemString
        {
            get { return _itemstring; }
            set { _itemstring = value; }
        }

        GS1MoudleSizeDescription _gs1Description;

        /// <summary>
        /// Read-only; only the constructor sets it.
        /// </summary>
        public GS1MoudleSizeDescription GS1Description
        {
            get { return _gs1Description; }
        }


        int _minTolerance;

        public int MinTolerance
        {
            get { return _minTolerance; }
            set { _minTolerance = value; }
        }

        int _maxTolerance;

        public int MaxTolerance
        {
            get { return _maxTolerance; }
            set { _maxTolerance = value; }
        }

        /// <summary>
        /// Each numeric argument is parsed in its own try block, so one bad field does not stop the
        /// others from being read.
        /// </summary>
        public GS1ModuleSizeItem(string index, string itemstring, string description, string min, string max)
        {
            try
            {
                _index = int.Parse(index);
            }
            catch
            {
                // Any parse failure, such as null, non-numeric or out-of-range text, stores -1
                // here; the tolerances below are handled the same way.
                _index = -1;
            }
            _itemstring = itemstring;
            // Set before parsing because the empty catch below assigns nothing, so a failed parse
            // leaves Unknown.
            _gs1Description = GS1MoudleSizeDescription.Unknown;
            try
            {
                int description_value = int.Parse(description);
                // The cast does not check that the number is a defined member, so text such as
                // "99" is stored as that value.
                _gs1Description = (GS1MoudleSizeDescription)description_value;
            }
            catch
            {
            }
            try
            {
                _minTolerance = int.Parse(min);
            }
            catch
            {
                _minTolerance = -1;
            }
            try
            {
                _maxTolerance = int.Parse(max);
            }
            catch
            {
                _maxTolerance = -1;
            }
        }
    }
}
