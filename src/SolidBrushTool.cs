/*
 * Free-form tool that strokes one straight pen segment between each pair of points it receives.
 */
namespace Paint
{
using System.Drawing;

public class SolidBrushTool : AbstractFreeFormTool {
    public override void Draw( Graphics g, DrawParameters parameters, int startX, int startY, int endX, int endY ) {
        using ( Pen p = parameters.CreatePen() ) {
            g.DrawLine( p, startX, startY, endX, endY );
        }
    }
}
}
