/*
 * Draws the ellipse filled or outlined by the parameters, whichever way the drag went.
 */
namespace Paint
{
using System;
using System.Drawing;

public class EllipseShapeTool : AbstractShapeTool {
    /// <summary>
    /// The ellipse inside the rectangle whose opposite corners are start and end.
    /// </summary>
    public override void Draw( Graphics g, DrawParameters parameters, int startX, int startY, int endX, int endY ) {
        // Min and max put the corners in order so width and height stay non-negative: start
        // (50,40) and end (20,10) give left 20, top 10, width 30 and height 30.
        Rectangle r = Rectangle.FromLTRB( Math.Min( startX, endX ), Math.Min( startY, endY ), Math.Max( startX, endX ), Math.Max( startY, endY ) );
        if ( parameters.Filled ) {
            using ( Brush b = parameters.CreateBrush() ) {
                g.FillEllipse( b, r );
            }
        } else {
            using ( Pen p = parameters.CreatePen() ) {
                g.DrawEllipse( p, r );
            }
        }
    }
}
}
