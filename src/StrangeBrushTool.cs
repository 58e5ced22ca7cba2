namespace Paint
{
using System.Drawing;

/// <summary>
/// Lays a checkerboard of single pixels in the pen colour along the stroke, as wide as the pen.
/// The texture tiles from the canvas origin, so only pixels whose x + y is even are painted and
/// the pattern lines up from one segment to the next; the others keep what was there.
/// </summary>
public class StrangeBrushTool : AbstractFreeFormTool {
    public override void Draw( Graphics g, DrawParameters parameters, int startX, int startY, int endX, int endY ) {
        using ( Bitmap tile = new Bitmap( 2, 2 ) ) {
            tile.SetPixel( 0, 0, parameters.Color );
            tile.SetPixel( 1, 1, parameters.Color );
            using ( TextureBrush b = new TextureBrush( tile ) )
            using ( Pen p = new Pen( b, (float)parameters.LineWidth ) ) {
                g.DrawLine( p, startX, startY, endX, endY );
            }
        }
    }
}
}
