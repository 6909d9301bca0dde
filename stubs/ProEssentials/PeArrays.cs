// Stand-in for the ProEssentials charting library: the growing arrays behind its properties.
// Writing past the end extends the array; Length() is one past the highest index written.
using System.Collections.Generic;

namespace Gigasoft.ProEssentials
{
    /// <summary>A list indexed like an array that grows when an index past its end is written.</summary>
    public class PeArray<T>
    {
        private readonly List<T> _items = new List<T>();
        private readonly T _empty;

        public PeArray(T empty = default(T)) { _empty = empty; }

        public T this[int index]
        {
            get { return index >= 0 && index < _items.Count ? _items[index] : _empty; }
            set
            {
                while (_items.Count <= index) _items.Add(_empty);
                _items[index] = value;
            }
        }

        public int Length() { return _items.Count; }

        public void Clear() { _items.Clear(); }
    }

    /// <summary>Data values by [subset, point]; its size follows PeData.Subsets and PeData.Points.</summary>
    public class PeData2D
    {
        private readonly PeData _owner;
        private readonly Dictionary<long, double> _values = new Dictionary<long, double>();

        internal PeData2D(PeData owner) { _owner = owner; }

        public double this[int subset, int point]
        {
            get
            {
                double v;
                return _values.TryGetValue(Key(subset, point), out v) ? v : _owner.NullDataValue;
            }
            set { _values[Key(subset, point)] = value; }
        }

        /// <summary>Dimension 0 counts the subsets, dimension 1 the points.</summary>
        public int GetLength(int dimension) { return dimension == 0 ? _owner.Subsets : _owner.Points; }

        public int Length() { return _owner.Subsets * _owner.Points; }

        internal bool IsSet(int subset, int point) { return _values.ContainsKey(Key(subset, point)); }

        private static long Key(int subset, int point) { return ((long)subset << 32) | (uint)point; }
    }
}
