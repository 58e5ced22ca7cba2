namespace Paint
{
using System.Drawing;
using System.Windows.Forms;
using Paint.GUI;

/// <summary>
/// Base of the brushes and the eraser: the canvas hands every move straight to Draw, from the
/// last point to the new one, and keeps undo for the stroke.
/// </summary>
public abstract class AbstractFreeFormTool : IDrawingTool {
    public bool IsInstantDraw() { return true; }
    public virtual bool NeedsTimer() { return false; }
    public bool CanUndo() { return true; }
    public bool CanFill() { return false; }
    public virtual bool CanSetColor() { return true; }
    public bool CanSetProperties() { return true; }

    public abstract void Draw( Graphics g, DrawParameters parameters, int startX, int startY, int endX, int endY );

    public virtual bool ShowPropertiesDialog( DrawParameters parameters ) {
        return FormPenWidth.Edit( parameters );
    }

    public virtual bool HasContextMenu() { return false; }
    public virtual void SetContextMenu( Menu menu ) { }
}
}
