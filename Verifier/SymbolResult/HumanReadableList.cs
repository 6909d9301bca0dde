/*
 * Builds an ordered list of HumanReadable entries from the HR children of a result node and turns
 * it into display text. MapResult fills _allWords sorted by each node's IDX attribute and sets
 * _isDecoderSeparate from the TYPE attribute; the string methods read both, so MapResult has to
 * run first. NormalizeHumanReadables gives each non-SI entry that lacks a source codeword a fresh
 * codeword index, and where it finds a place, inserts a matching placeholder into a
 * DecodedCodeWords list so the two lists stay linked by index. The string methods pick entries by
 * their flag bits and join their Val, escape or hex text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;


namespace Verifier.SymbolResult
{
	/// <summary>
	/// HumanReadableList. A list of all HumanReadables.
	/// </summary>
	public class HumanReadableList
	{
        /// <summary>
        /// Stays null until MapResult gets a non-null node; later mappings clear and refill the
        /// same list.
        /// </summary>
        private List<HumanReadable> _allWords = null;
		/// <summary>
		/// Returns all HumanReadables.
		/// </summary>
        public List<HumanReadable> AllWords { get { return _allWords; } set { _allWords = value; } }

		private bool _is2DResult = false;

		/// <summary>
		/// True only when the TYPE attribute parses to 1; it switches the selecting flag in
		/// GetDecoderStringFromHumanReadable from HR_HumanRead to HR_DecodeResult.
		/// </summary>
		private bool _isDecoderSeparate = false;

		//Ctr

		/// <summary>
		/// Gets the 2nd decoder result true / false
		/// </summary>
		public bool IsDecoderSeparate{get{return _isDecoderSeparate;}}
		

		/// <summary>
		/// Creates a new instance
		/// </summary>
		public HumanReadableList()
		{
		}


		/// <summary>
		/// Ctr maps XML result element
		/// </summary>
		/// <param name="xmlresult"></param>
		/// <param name="is2dresult"></param>
		public HumanReadableList(XmlNode xmlresult, bool is2dresult)
		{
			_is2DResult = is2dresult;
			this.MapResult(xmlresult);
		}


		/// <summary>
		/// Maps XML element.. 
		/// </summary>
		/// <param name="xmlresult"></param>
		public void MapResult(XmlNode xmlresult)
		{
			// A null node leaves both the list and the separate flag as they were.
			if(xmlresult==null)
			{
				return;
			}




			// Reset first, so a missing or non-numeric TYPE attribute gives false.
			_isDecoderSeparate = false;
			try
			{
				int type = int.Parse(xmlresult.Attributes["TYPE"].Value);
				if(type == 1)
				{
					_isDecoderSeparate = true;
				}
			}
			catch
			{
			}

			
		
			if(_allWords!=null)
			{
				_allWords.Clear();
			}
			else
			{
                _allWords = new List<HumanReadable>();
			}
			HumanReadable result = null;
			XmlNodeList cwlist = xmlresult.SelectNodes("HR");
			int idx = -1;

			int last = -1;
			// Each pass takes the HR node with the smallest IDX above the one taken last, so the
			// list ends up sorted by IDX. For example, IDX values 3, 1, 3, 2 give entries for 1, 2
			// and the first 3; the next pass finds nothing above 3 and stops. Nodes whose IDX is
			// missing or not a number are never chosen.
			for(int i=0;i<cwlist.Count;i++)//correct, decode.exe may generate irregularities
			{
				idx = -1;
				int best = -1;
				int bestIdx = -1;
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
						idx = -1;
					}
				}
				if(best<0)
				{
					break;
				}
				last = bestIdx;
				// If building the entry throws, it is skipped, but last has already moved past its
				// IDX, so it is not tried again.
				try
				{
					result = new HumanReadable(cwlist[best]);
					_allWords.Add(result);
				}
				catch
				{
					// An entry that can't be read is left out.
				}
				
			}

		}

        /// <summary>
        /// decodedCodeWords must not be null, because its AllWords is read without a check. Its
        /// list is changed in place; the reference itself is never reassigned.
        /// </summary>
        public void NormalizeHumanReadables(ref DecodedCodeWords decodedCodeWords)
        {
            if(_allWords == null || _allWords.Count==0)
            {
                return;
            }
            // Generated indexes start above the human-readable count and above every existing
            // codeword index, so they cannot collide with real codeword indexes. For example, with
            // 5 entries and codeword indexes below 15 the new indexes are 15, 16 and so on.
            int a_cwIndex = _allWords.Count + 10; //Some CWs will be inserted into decodedCodeWordsa and human read. The CW's index starts at _allWords.Count
            // Together with the next loop, this lifts the start above every codeword index and
            // every human-readable source index, so each generated index is unused.
            if (decodedCodeWords.AllWords != null)
            {
                foreach (DecodedCodeWord cw in decodedCodeWords.AllWords)
                {
                    if (cw.Index >= a_cwIndex)
                    {
                        a_cwIndex = cw.Index + 1;
                    }
                }
            }
            foreach (HumanReadable hr in _allWords)
            {
                if (hr.CodeWordeSrc >= a_cwIndex)
                {
                    a_cwIndex = hr.CodeWordeSrc + 1;
                }
            }
            for(int i=0;i<_allWords.Count;i++)
            {
                // SI entries are never given a generated index.
                if ((_allWords[i].Flag & HumanReadFlag.HR_SI) == 0)
                {
                    if (_allWords[i].CodeWordeSrc < 0) //find the next valid codeword
                    {
                        // The placeholder goes just before the codeword that the next sourced
                        // entry points to, so codeword order follows character order. For sources
                        // [-1, -1, 4] and start N: entry 0 gets N, inserted before codeword 4;
                        // entry 1 gets N+1, found in front of codeword 4 again, so the order is N,
                        // N+1, 4.
                        for (int j = i + 1; j < _allWords.Count; j++)
                        {
                            if(_allWords[j].CodeWordeSrc >= 0)
                            {
                                _allWords[i].CodeWordeSrc = a_cwIndex; //Set the actual codeword index
                                _allWords[i].Flag |= HumanReadFlag.HR_Implicit;
                                // If no codeword has that source index, the entry still gets its
                                // new index and implicit flag, but no placeholder is added.
                                if (decodedCodeWords.AllWords != null && decodedCodeWords.AllWords.Count > 0)//and insert it into decodedCodeWordsa.AllWords
                                {
                                    for (int ii = 0; ii < decodedCodeWords.AllWords.Count; ii++)
                                    {
                                        if (decodedCodeWords.AllWords[ii].Index == _allWords[j].CodeWordeSrc)
                                        {
                                            DecodedCodeWord newCodeWord = new DecodedCodeWord();
                                            newCodeWord.ValInt = -1;
                                            newCodeWord.Index = a_cwIndex;
                                            decodedCodeWords.AllWords.Insert(ii, newCodeWord);
                                            break;
                                        }
                                    }
                                }
                                // Advanced after each assignment so no two implicit entries share
                                // an index.
                                ++a_cwIndex;
                                break;  
                            }
                        }
                        // Still unset means no later entry had a source. The placeholder then goes
                        // before the first codeword whose flag has CW_ErrCorr; if no codeword has
                        // that flag, nothing is inserted.
                        if (_allWords[i].CodeWordeSrc < 0)
                        {
                            _allWords[i].CodeWordeSrc = a_cwIndex; //Set the actual codeword index
                            _allWords[i].Flag |= HumanReadFlag.HR_Implicit;
                            if (decodedCodeWords.AllWords != null && decodedCodeWords.AllWords.Count > 0)//and insert it into decodedCodeWordsa.AllWords
                            {
                                for (int ii = 0; ii < decodedCodeWords.AllWords.Count; ii++)
                                {
                                    if ((decodedCodeWords.AllWords[ii].Flag & CodeWordFlag.CW_ErrCorr) != 0)
                                    {
                                        DecodedCodeWord newCodeWord = new DecodedCodeWord();
                                        newCodeWord.ValInt = -1;
                                        newCodeWord.Index = a_cwIndex;
                                        decodedCodeWords.AllWords.Insert(ii, newCodeWord);
                                        break;
                                    }
                                }
                            }
                            ++a_cwIndex;
                        }
                    }
                }
            }
        }





		/// <summary>
		/// Will return the decoder.txt string of all humanreadables.
		/// </summary>
		/// <returns></returns>
		static public string GetDecoderStringFromHumanReadable(HumanReadableList allHumanReadChars, string separator, bool isEscapeSequence, bool isOutputSI)
		{
			// Returns an empty string when the list or its entries are null. The separator follows
			// every written entry, the last one included.
			string result = "";
			if(allHumanReadChars!=null)
			{
				if(allHumanReadChars.AllWords!=null)
				{
                    for (int i = 0; i < allHumanReadChars.AllWords.Count; i++)
					{
						bool isok = false;
						// A non-SI entry is taken when it has the selecting flag and has neither
						// HR_Deleted nor both HR_AI and HR_Inserted. An SI entry passes this test
						// but is written only when isOutputSI is true.
						if((allHumanReadChars.AllWords[i].Flag & HumanReadFlag.HR_SI)==0)
						{

							if(!allHumanReadChars.IsDecoderSeparate)
							{
								if((allHumanReadChars.AllWords[i].Flag & HumanReadFlag.HR_HumanRead)!=0)
								{
									isok = true;
								}
							}
							else
							{
								if((allHumanReadChars.AllWords[i].Flag & HumanReadFlag.HR_DecodeResult)!=0)
								{
									isok = true;
								}
							}

							if((allHumanReadChars.AllWords[i].Flag & HumanReadFlag.HR_Deleted)!=0)
							{
								isok = false;
							}
							if(((allHumanReadChars.AllWords[i].Flag & HumanReadFlag.HR_AI)!=0) && ((allHumanReadChars.AllWords[i].Flag & HumanReadFlag.HR_Inserted)!=0))
							{
								isok = false;
							}
						}
						else
						{
							isok = true;
						}
						if(isok)
						{
							if((isOutputSI) || ((allHumanReadChars.AllWords[i].Flag & HumanReadFlag.HR_SI)==0))
							{
								if(isEscapeSequence)
								{
									result+= allHumanReadChars.AllWords[i].EscapeSequenceString + separator;
								}
								else
								{
									result+= allHumanReadChars.AllWords[i].Val + separator;
								}
							}
						}
						
					}
				}
			}
			return result;
		}
		/// <summary>
		/// Will return the decoder.txt string of all humanreadables.
		/// </summary>
		/// <returns></returns>
		static public string GetHRStringFromHumanReadable(HumanReadableList allHumanReadChars, string separator, bool isEscapeSequence)
		{
			string hr = "";
			if (allHumanReadChars != null)
			{
				if (allHumanReadChars.AllWords != null)
				{
					for (int i = 0; i < allHumanReadChars.AllWords.Count; i++)
					{
						// Unlike the decoder string, this ignores IsDecoderSeparate and the SI
						// flag and uses EscapeSequenceHRString.
						if (((allHumanReadChars.AllWords[i].Flag & HumanReadFlag.HR_HumanRead) != 0) && ((allHumanReadChars.AllWords[i].Flag & HumanReadFlag.HR_Deleted) == 0))
						{
							if (isEscapeSequence)
							{
								hr += allHumanReadChars.AllWords[i].EscapeSequenceHRString + separator;
							}
							else
							{
								hr += allHumanReadChars.AllWords[i].Val + separator;
							}
						}
					}
				}
			}
			return hr;
		}
		
		/// <summary>
		/// Will return the decoder.txt string of all humanreadables.
		/// </summary>
		/// <returns></returns>
		public string ToUtf8String()
		{
			string result = "";
			try
			{
				if (_allWords != null)
				{
					// isAllar is true while bytes from consecutive HR_Byte entries are waiting in
					// strm. Such a run is decoded as UTF-8 in one piece, so a character split
					// across entries, such as bytes C3 and A9 in two entries, comes out as "é".
					bool isAllar = false;
					System.IO.MemoryStream strm = null;
					int lenBuf = 0;
					for (int i = 0; i < _allWords.Count; i++)
					{
						if(((_allWords[i].Flag & HumanReadFlag.HR_HumanRead)!=0)&&((_allWords[i].Flag & HumanReadFlag.HR_Deleted)==0))
						{
							if((_allWords[i].Flag & HumanReadFlag.HR_Byte)==0)
							{
								if(isAllar)
								{
									// this should usually not advance because bytes always appear in sequence
									try
									{
										// GetBuffer can return more bytes than were written, so
										// lenBuf limits the decode to the written ones.
										string s = System.Text.Encoding.UTF8.GetString(strm.GetBuffer(), 0, lenBuf);
										result += s;
										strm.Close();
										strm = null;
										lenBuf = 0;
									}
									catch (Exception e)
									{
										e.ToString();
									}
									result += _allWords[i].Val;
								}
								else
								{
									result += _allWords[i].Val;
								}
								isAllar = false;
						
							}
							else
							{
								if(strm == null)
								{
									strm = new System.IO.MemoryStream();
								}
								if(_allWords[i].ByteVal != null)
								{
									strm.Write(_allWords[i].ByteVal, 0, _allWords[i].ByteVal.Length);
									lenBuf += _allWords[i].ByteVal.Length;
								}
								isAllar = true;
							}
						}
					}
					// Writes out a byte run that reaches the end of the list.
					if(isAllar)
					{
						try
						{
							string s = System.Text.Encoding.UTF8.GetString(strm.GetBuffer(), 0, lenBuf);
							result += s;
							strm.Close();
							strm = null;
						}
						catch(Exception e)
						{
							e.ToString();
						}
					}
				}
			}
			catch(Exception e)
			{
				e.ToString();
			}
			// Done last, so control characters from decoded byte runs are marked too. Any
			// exception earlier returns the text built so far.
			result = result.Replace("\t", "[TAB]");
			result = result.Replace("\r", "[CR]");
			result = result.Replace("\n", "[LF]");
			return result;
		}

		/// <summary>
		/// Will return the decoder.txt string of all humanreadables.
		/// </summary>
		/// <returns></returns>
		public string ToByteString()
		{
			string result = "";
			try
			{
				if (_allWords != null)
				{
					for (int i = 0; i < _allWords.Count; i++)
					{
						if(((_allWords[i].Flag & HumanReadFlag.HR_HumanRead)!=0)&&((_allWords[i].Flag & HumanReadFlag.HR_Deleted)==0))
						{
							if((_allWords[i].Flag & HumanReadFlag.HR_Byte)==0)
							{
								result += _allWords[i].Val;
							}
							else
							{
								// For byte entries, HexVal keeps printable ASCII and writes every
								// other byte as \x with two hex digits, so bytes 41 0D give
								// "A\x0D".
								result += _allWords[i].HexVal;
							}
						}
					}
				}
			}
			catch(Exception e)
			{
				e.ToString();
			}
			return result;
		}

	}
}
