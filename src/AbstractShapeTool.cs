namespace Paint
{
using System.Drawing;
using System.Windows.Forms;
using Paint.GUI;

/// <summary>
/// Base of the shapes: the canvas previews Draw while the pen moves and commits it on release,
/// from the point where the pen went down to the release point.
/// </summary>
public abstract class AbstractShapeTool : IDrawingTool {
    public bool IsInstantDraw() { return false; }
    public bool NeedsTimer() { return false; }
    public bool CanUndo() { return true; }
    public virtual bool CanFill() { return true; }
    public bool CanSetColor() { return true; }
    public bool CanSetProperties() { return true; }

    public abstract void Draw( Graphics g, DrawParameters parameters, int startX, int startY, int endX, int endY );

    public bool ShowPropertiesDialog( DrawParameters parameters ) {
        return FormPenWidth.Edit( parameters );
    }

    public bool HasContextMenu() { return false; }
    public void SetContextMenu( Menu menu ) { }
}
}
