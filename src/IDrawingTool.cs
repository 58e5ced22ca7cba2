using System.Drawing;
using System.Windows.Forms;

namespace Paint
{
	/// <summary>
	/// Contract between the canvas and a drawing tool. The query methods tell the caller which
	/// behaviour and options apply to the tool.
	/// </summary>
	public interface IDrawingTool
	{
		// HELPER
		bool IsInstantDraw();
		/// <summary>
		/// SprayBrushTool returns true here, and its Draw adds fresh marks on every call.
		/// </summary>
		bool NeedsTimer();
		
		// GENERAL
		bool CanUndo();
		bool CanFill();
		bool CanSetColor();
		bool CanSetProperties();
		
		// FUNCTIONS
		/// <summary>
		/// Draw /w the current tool on the graphics g. The tool can use startpoint and
		/// endpoint as helperpoints.
		/// </summary>
		/// <param name="g">Graphics to draw in.</param>
		/// <param name="parameters">Drawing parameters</param>
		/// <param name="startX">Start X.</param>
		/// <param name="startY">Start Y.</param>
		/// <param name="endX">End X.</param>
		/// <param name="endY">End Y.</param>
		void Draw( Graphics g, DrawParameters parameters, int startX, int startY, int endX, int endY );
		
		/// <summary>
		/// Init the tool with the current parameters and launch a dialog
		/// when necessary.
		/// </summary>
		/// <param name="parameters">Drawing parameters</param>
		/// <returns>true = ok / false = cancel</returns>
		bool ShowPropertiesDialog( DrawParameters parameters );
		
		// Context menu
		bool HasContextMenu();
		/// <summary>
		/// Implementations may clear the given menu before adding their own items.
		/// </summary>
		void SetContextMenu( Menu menu );
	}
}
