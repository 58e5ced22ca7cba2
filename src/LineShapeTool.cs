/*
 * Draws a straight line with a pen made from the drawing parameters and disposed afterwards; it
 * reports that it cannot fill.
 */
namespace Paint
{
using System.Drawing;

public class LineShapeTool : AbstractShapeTool {
    public override void Draw( Graphics g, DrawParameters parameters, int startX, int startY, int endX, int endY ) {
        using ( Pen p = parameters.CreatePen() ) {
            g.DrawLine( p, startX, startY, endX, endY );
        }
    }

    public override bool CanFill() {
        return false;
    }
}
}
