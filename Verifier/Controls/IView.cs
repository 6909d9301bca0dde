/*
 * Declares view kinds as bit flags and a view tied to an owner document.
 */
using System;

namespace Verifier.Controls
{
	/// <summary>
	/// Unknown is 0, so it means no bits set; members combine with bitwise OR, e.g. Graphic | Text
	/// gives 0x3.
	/// </summary>
	[Flags]
    public enum ViewTypes
    {
        Unknown = 0x0,
        Graphic = 0x1,
        Text = 0x2,
        GS1 = 0x04,
        Reflectance = 0x8,
        Difference = 0x10,
        ADB = 0x40,
        SimpleGraphic = 0x80
    }

    public interface IView
    {
        IDocument OwnerDocument { get; set;}
        ViewTypes ViewType { get;}

        void Reload();
    }
}
