/*
 * Event arguments that carry one arbitrary object, which handlers can read or replace through Tag.
 */
using System;


namespace Verifier.Controls
{
	public class ObjectSelectedEventArgs : EventArgs
	{
		private object _tag;

		public object Tag
		{
			get
			{
				return this._tag;
			}
			set
			{
				this._tag = value;
			}
		}

		/// <summary>
		/// The tag is stored as given, including null, without any check.
		/// </summary>
		public ObjectSelectedEventArgs(object tag)
		{
			this._tag = tag;
		}
	}
}
