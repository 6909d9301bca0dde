/*
 * Carries a list of symbologies for an event; the constructor copies each element into a new list,
 * so later changes to the caller's list do not show here.
 */
using System;
using System.Collections;
namespace Verifier.SymbolResult
{

	/// <summary>
	/// Event args for changing  symbologies
	/// </summary>
	public class SymbologyEventArgs : System.EventArgs
	{
		private ArrayList _symbologies = null;
		
		public ArrayList Symbologies
		{
			get{return _symbologies;} 
            // Replaces the contents of the held list with the elements of value instead of storing
            // value itself.
            set
			{
				_symbologies.Clear();
				_symbologies.AddRange(value);
			}			
		}

        /// <summary>
        /// Ctr
        /// </summary>
        /// <param name="symbologies"></param>
		public SymbologyEventArgs(ArrayList symbologies)
		{
			if(symbologies!=null)
			{
				_symbologies = new ArrayList(10);
				for(int i=0;i<symbologies.Count;i++)
				{
					_symbologies.Add(symbologies[i]);
				}
			}
		}
	}
}
