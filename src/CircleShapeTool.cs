/*
 * Draws the circle as a filled or outlined ellipse in its square bounding box.
 */
namespace Paint
{
using System;
using System.Drawing;

public class CircleShapeTool : AbstractShapeTool {
    /// <summary>
    /// The circle centred on the start point that passes through the end point.
    /// </summary>
    public override void Draw( Graphics g, DrawParameters parameters, int startX, int startY, int endX, int endY ) {
        int dx = endX - startX;
        int dy = endY - startY;
        // The distance is truncated to whole pixels: start (10,10) and end (13,14) give radius 5,
        // so the box is at (5,5) and 10 by 10.
        int radius = (int)Math.Sqrt( dx * dx + dy * dy );
        Rectangle r = new Rectangle( startX - radius, startY - radius, 2 * radius, 2 * radius );
        // The filled case uses only the brush, so no outline is drawn.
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
