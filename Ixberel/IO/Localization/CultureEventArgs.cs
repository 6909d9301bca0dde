/*
 * Carries a CultureInfo as event data; the culture comes in through the constructor and can be
 * replaced later through the Culture property.
 */
using System;
using System.Globalization;

namespace Ixberel.IO.Localization
{
    public class CultureEventArgs : EventArgs
    {
        private CultureInfo _culture;

        public CultureInfo Culture
        {
            get
            {
                return _culture;
            }
            set
            {
                _culture = value;
            }
        }

        public CultureEventArgs(CultureInfo culture)
        {
            _culture = culture;
        }
    }
}
