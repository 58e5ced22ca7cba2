/*
 * Picks up the color of one pixel from a shared bitmap instead of drawing anything. Draw samples
 * the bitmap at the end point and writes that color into the drawing parameters. The static Bmp
 * property must be set first; until then, or when the point is outside the bitmap, the color is
 * left unchanged.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Paint
{
	public class ColorPicker : IDrawingTool
	{
		#region IDrawingTool implementation

		#region Public static functions

		public static Bitmap Bmp { set { s_bmp = value; } }

		#endregion
		// BITMAP -------------
		private static Bitmap s_bmp;

		public bool IsInstantDraw() { return false; }
		public bool NeedsTimer() { return false; }
		public bool CanUndo() { return false; }
		public bool CanFill() { return false; }
		public bool CanSetColor() { return true; }
		public bool CanSetProperties() { return false; }

		public void Draw( Graphics g, DrawParameters parameters, int startX, int startY, int endX, int endY )
		{
			// Check self
			if ( s_bmp != null )
			{
				// Check x
				if ( endX >= 0 && endX < s_bmp.Width )
				{
					// Check y
					if ( endY >= 0 && endY < s_bmp.Height )
					{
						// Only the end point is sampled and the start point is ignored, so the
						// color follows where the pointer finishes.
						parameters.Color = s_bmp.GetPixel( endX, endY );
					}
				}
			}
		}

		public bool ShowPropertiesDialog( DrawParameters parameters )
		{
			return false;
		}

		public virtual bool HasContextMenu()
		{
			return false;
		}

		public virtual void SetContextMenu( Menu menu )
		{
			
		}

		#endregion
	}
}
