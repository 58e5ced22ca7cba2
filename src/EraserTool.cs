namespace Paint
{
using System.Drawing;

/// <summary>
/// Paints the background colour in the pen width. The colour is static and set by File > New;
/// until then it is white, the colour of the first canvas.
/// </summary>
public class EraserTool : AbstractFreeFormTool {
    private static Color s_bkColor = Color.White;

    public static Color BkColor { set { s_bkColor = value; } }

    public override bool CanSetColor() { return false; }

    public override void Draw( Graphics g, DrawParameters parameters, int startX, int startY, int endX, int endY ) {
        using ( Pen p = new Pen( s_bkColor, (float)parameters.LineWidth ) ) {
            g.DrawLine( p, startX, startY, endX, endY );
        }
    }
}
}
