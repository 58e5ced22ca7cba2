/*
 * Draws an axis-aligned rectangle between the drag's start and end points, either filled with the
 * brush or outlined with the pen.
 */
namespace Paint
{
using System;
using System.Drawing;

public class RectangleShapeTool : AbstractShapeTool {
    /// <summary>
    /// Start and end are opposite corners, whichever way the pen went.
    /// </summary>
    public override void Draw( Graphics g, DrawParameters parameters, int startX, int startY, int endX, int endY ) {
        // For example, start (50, 40) and end (10, 80) give left 10, top 40, right 50, bottom 80,
        // a 40-by-40 rectangle, so the width and height are never negative.
        Rectangle r = Rectangle.FromLTRB( Math.Min( startX, endX ), Math.Min( startY, endY ), Math.Max( startX, endX ), Math.Max( startY, endY ) );
        if ( parameters.Filled ) {
            using ( Brush b = parameters.CreateBrush() ) {
                g.FillRectangle( b, r );
            }
        } else {
            using ( Pen p = parameters.CreatePen() ) {
                g.DrawRectangle( p, r );
            }
        }
    }
}
}
