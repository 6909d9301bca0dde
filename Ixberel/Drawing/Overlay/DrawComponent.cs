/*
 * Delegate type for callbacks that draw onto a given Graphics surface.
 */
using System.Drawing;

namespace Ixberel.Drawing.Overlay
{
    internal delegate void DrawComponent(Graphics drawGraphic);
}
