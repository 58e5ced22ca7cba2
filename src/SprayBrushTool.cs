/*
 * Sprays random marks inside a circle around the end point on every Draw call. The marks are
 * 1-pixel dots in Points mode, random segments in Lines mode, or horizontal or vertical segments
 * snapped to a grid in Grid mode. All settings are static fields shared by every instance. The
 * properties dialog sets the radius and mode, and the context menu offers fixed radii and the
 * three modes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Paint.GUI;

namespace Paint
{
	public class SprayBrushTool : AbstractFreeFormTool
	{
		public enum Mode
		{
			Points,
			Lines,
			Grid
		}

		#region Private static variables

		// RANDOM ---------
		private static Random rand = new Random( System.DateTime.Now.Millisecond );
		
		// PROPERTIES -----
		private static Mode s_mode = Mode.Points;
		/// <summary>
		/// Grid spacing in pixels for Grid mode. Coordinates are divided by it, so it must stay
		/// nonzero.
		/// </summary>
		private static int s_gridSize = 2;
		/// <summary>
		/// Exclusive upper bound of the random radius, so with 15 each point lies 0 to 14 pixels
		/// from the end point.
		/// </summary>
		private static int s_circleSize = 15;
		/// <summary>
		/// Points mode draws this many dots per call, while Lines and Grid mode both use
		/// s_numLines.
		/// </summary>
		private static int s_numPoints = 20;
		private static int s_numLines = 5;

		#endregion

		#region IDrawingTool implementation

		public override bool NeedsTimer() { return true; }

		public override void Draw( Graphics g, DrawParameters parameters, int startX, int startY, int endX, int endY )
		{
			// Get number of points
			int num = ( s_mode == Mode.Points ) ? s_numPoints : s_numLines;
			
			// Dot, line and grid mode
			using ( Pen p = new Pen ( parameters.Color ) )
			{
				// Each iteration draws new random offsets, and nothing is carried over between
				// calls.
				for ( int i = 0; i < num; ++i )
				{
					// Generate
					int radius1 = rand.Next( s_circleSize );
					// Whole degrees 0 to 359 are converted to radians. Sin drives X and Cos drives
					// Y, which still covers the full circle.
					double rad = rand.Next( 360 ) * Math.PI / 180;
					// The cast truncates toward zero, so radius 10 at 45 degrees gives an offset
					// of 7, not 7.07.
					int sx1 = endX + (int)( Math.Sin( rad ) * radius1 );
					int sy1 = endY + (int)( Math.Cos( rad ) * radius1 );

					if ( s_mode == Mode.Points )
					{
						// Dots mode
						g.DrawEllipse( p, sx1, sy1, 1, 1 );
					}
					else
					{
						int radius2 = rand.Next( s_circleSize );
						rad = rand.Next( 360 ) * Math.PI / 180;

						// Second point
						int sx2 = endX + (int)( Math.Sin( rad ) * radius2 );
						int sy2 = endY + (int)( Math.Cos( rad ) * radius2 );
						
						if ( s_mode == Mode.Lines )
						{
							g.DrawLine( p, sx1, sy1, sx2, sy2 );
						}
						else if ( s_mode == Mode.Grid )
						{
							// Snap to grid
							sx1 = ( sx1 / s_gridSize ) * s_gridSize;
							// Integer division truncates toward zero, so with grid size 2, 5
							// becomes 4 and -5 becomes -4. The cell around zero is therefore twice
							// as wide.
							sy1 = ( sy1 / s_gridSize ) * s_gridSize;
							sx2 = ( sx2 / s_gridSize ) * s_gridSize;
							sy2 = ( sy2 / s_gridSize ) * s_gridSize;

							// Follow the largest delta
							if ( Math.Abs ( sx1 - sx2 ) > Math.Abs ( sy1 - sy2 ) )
							{
								// Keeps the first point's Y, so only axis-aligned segments appear
								// in Grid mode. Equal deltas take the vertical branch.
								g.DrawLine ( p, sx1, sy1, sx2, sy1 );
							}
							else
							{
								g.DrawLine ( p, sx1, sy1, sx1, sy2 );
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Only the radius and mode are edited, and grid size and counts stay fixed. On cancel the
		/// settings are left untouched and false is returned.
		/// </summary>
		public override bool ShowPropertiesDialog( DrawParameters parameters )
		{
			// Launch properties form
			using ( FormSprayBrush form = new FormSprayBrush() )
			{
				form.Init( s_circleSize, s_mode );
				if ( form.ShowDialog() == DialogResult.OK )
				{
					// The cast truncates whatever GetValue returns to whole pixels.
					s_circleSize = (int)form.GetValue();
					s_mode = form.GetMode();

					return true;
				}
			}

			return false;
		}

		#region Context menu
		
		public override bool HasContextMenu()
		{
			return true;
		}
		
		public override void SetContextMenu ( Menu menu )
		{
			// Clearing first stops items from piling up when the same menu is rebuilt.
			menu.MenuItems.Clear();

			// Size items
			MenuItem size5 = new MenuItem();
			size5.Text = "5 pt";
			size5.Click += new EventHandler(menuItemSize5_Click);
			menu.MenuItems.Add(size5);
			
			MenuItem size10 = new MenuItem();
			size10.Text = "10 pt";
			size10.Click += new EventHandler(menuItemSize10_Click);
			menu.MenuItems.Add(size10);

			MenuItem size20 = new MenuItem();
			size20.Text = "20 pt";
			size20.Click += new EventHandler(menuItemSize20_Click);
			menu.MenuItems.Add(size20);
			
			MenuItem size50 = new MenuItem();
			size50.Text = "50 pt";
			size50.Click += new EventHandler(menuItemSize50_Click);
			menu.MenuItems.Add(size50);
			
			// Separator
			MenuItem sep = new MenuItem();
			// In WinForms, an item whose text is a single hyphen is shown as a separator line.
			sep.Text = "-";
			menu.MenuItems.Add(sep);
			
			// Set mode points
			MenuItem modePoints = new MenuItem();
			modePoints.Text = "Points";
			modePoints.Click += new EventHandler(menuItemPoints_Click);
			menu.MenuItems.Add(modePoints);
			
			// Set mode lines
			MenuItem modeLines = new MenuItem();
			modeLines.Text = "Lines";
			modeLines.Click += new EventHandler(menuItemLines_Click);
			menu.MenuItems.Add(modeLines);
			
			// Set mode grids
			MenuItem modeGrids = new MenuItem();
			modeGrids.Text = "Grid";
			modeGrids.Click += new EventHandler(menuItemGrid_Click);
			menu.MenuItems.Add(modeGrids);
		}
		
		/// <summary>
		/// These handlers write the static fields, so the change affects every instance from the
		/// next Draw call.
		/// </summary>
		private void menuItemPoints_Click( object sender, EventArgs e )
		{
			s_mode = Mode.Points;
		}

		private void menuItemLines_Click( object sender, EventArgs e )
		{
			s_mode = Mode.Lines;
		}

		private void menuItemGrid_Click( object sender, EventArgs e )
		{
			s_mode = Mode.Grid;
		}

		/// <summary>
		/// Sets the radius bound to the value shown on the menu item's label.
		/// </summary>
		protected void menuItemSize5_Click ( object sender, EventArgs e )
		{
			s_circleSize = 5;
		}
		
		protected void menuItemSize10_Click ( object sender, EventArgs e )
		{
			s_circleSize = 10;
		}
		
		protected void menuItemSize20_Click ( object sender, EventArgs e )
		{
			s_circleSize = 20;
		}
		
		protected void menuItemSize50_Click ( object sender, EventArgs e )
		{
			s_circleSize = 50;
		}
		
		#endregion

		#endregion
	}
}
