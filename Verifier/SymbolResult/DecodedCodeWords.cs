using System;
using System.Collections.Generic;
using System.Xml;

namespace Verifier.SymbolResult
{
	/// <summary>
	/// XML based DecodedCodeWords
	/// </summary>
	public class DecodedCodeWords
	{
		private List<DecodedCodeWord> _allWords = null;
		private MeasureTypes _measurType;


		//Properties..
        /// <summary>
        /// Gets the AllWords
        /// </summary>
        public List<DecodedCodeWord> AllWords { get { return _allWords; } set { _allWords = value; } }
        /// <summary>
        /// Type of measurement
        /// </summary>
        public MeasureTypes MeasureType { get { return _measurType; } set { _measurType = value; } }
        /// <summary>
        /// Default Ctr
        /// </summary>
        public DecodedCodeWords()
		{
		}

		/// <summary>
		/// Ctr registers the given XML Node
		/// </summary>
		/// <param name="xmlresult"></param>
        /// <param name="measureType"></param>
		public DecodedCodeWords(XmlNode xmlresult, MeasureTypes measureType)
		{
			this._measurType = measureType;
			this.MapResult(xmlresult);
		}


		/// <summary>
		/// Maps the xml results..
		/// </summary>
		/// <param name="xmlresult"></param>
		public void MapResult(XmlNode xmlresult)
		{
			if(xmlresult==null)
			{
				return;
			}
			// The list is reused, so a second call replaces the previous words instead of adding
			// to them.
			if(_allWords!=null)
			{
				_allWords.Clear();
			}
			else
			{
				_allWords = new List<DecodedCodeWord>();
			}
			DecodedCodeWord result = null;
			XmlNodeList cwlist = xmlresult.SelectNodes("CW");
			int idx = -1;

			// Entries are re-sorted by their IDX attribute, so the list ends up ordered 0,1,2...
			// even if the XML order differs. The scan is quadratic in the number of CW nodes.
			int last = -1;
			for(int i=0;i<cwlist.Count;i++)//correct, decode.exe may generate irregularities
			{
				idx = -1;
				int best = -1;
				int bestIdx = -1;
				// The search takes the smallest IDX above the previous one, keeping the first of
				// duplicate indexes. If an index is missing, that position is skipped and later
				// words move up one place.
				for(int j=0;j<cwlist.Count;j++)
				{
					try
					{
						idx = int.Parse(cwlist[j].Attributes["IDX"].Value);
						if(idx>last && (best<0 || idx<bestIdx))
						{
							best = j;
							bestIdx = idx;
						}
					}
					catch
					{
						// A CW without a parsable IDX is never matched and so is dropped.
						idx = -1;
					}
				}
				if(best<0)
				{
					break;
				}
				last = bestIdx;
				try
				{
					result = new DecodedCodeWord(cwlist[best]);
					_allWords.Add(result);
				}
				catch
				{
					// An entry that can't be read is left out.
				}
				
			}

		}
	}
}
