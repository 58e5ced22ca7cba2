/*
 * xUnit tests that drive FormCanvas the way a user would. Each test opens a fresh form in a using
 * block, picks a tool and settings through the menu or the toolbar, works the canvas with the Ui
 * helpers, and then reads single pixels back. It compares those pixels as ARGB integers against
 * the canvas's starting white, the default black pen or a preset colour. The tests share only the
 * static colour values and the two helpers, so each one starts from a new form.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Paint.GUI;
using Xunit;

namespace Paint.Tests
{
    public class ToolTests
    {
        /// <summary>
        /// Colours are kept as ARGB ints because GetPixel returns an unnamed Color, which would not
        /// compare equal to a named one like Color.White even when the channels match.
        /// </summary>
        static readonly int White = Color.White.ToArgb();
        static readonly int Black = Color.Black.ToArgb();

        /// <summary>
        /// Converting to ARGB lets a pixel be compared with White, Black or any Color.X.ToArgb().
        /// </summary>
        static int Pixel(FormCanvas form, int x, int y)
        {
            return Ui.Picture(form).GetPixel(x, y).ToArgb();
        }

        /// <summary>
        /// Presets are items on the drop-down of toolbar button 2. The colour-picker test later
        /// reads this same button's image to check its swatch.
        /// </summary>
        static void PresetColor(FormCanvas form, string name)
        {
            Ui.Item(Ui.Button(form, 2).DropDownMenu, name).PerformClick();
        }

        [Fact]
        public void SolidBrushDrawsInPenColourAndWidth()
        {
            using (FormCanvas form = Ui.Start())
            {
                Ui.Click(form, "Tool", "Solid brush");
                Ui.Drag(form, new Point(20, 100), new Point(200, 100));
                // The stroke runs along y = 100, so it reaches at least 2 pixels above and below
                // the centre line but stops before 6 pixels below it.
                Assert.Equal(Black, Pixel(form, 100, 98));
                Assert.Equal(Black, Pixel(form, 100, 102));
                Assert.Equal(White, Pixel(form, 100, 106));
            }
        }

        [Fact]
        public void PatternBrushPaintsEvenPixelsAndKeepsTheOthers()
        {
            using (FormCanvas form = Ui.Start())
            {
                // A red band is laid down first so the pattern test can show which pixels the
                // pattern leaves alone.
                PresetColor(form, "Red");
                Ui.Drag(form, new Point(20, 100), new Point(200, 100));
                PresetColor(form, "Black");
                Ui.Click(form, "Tool", "Pattern brush");
                Ui.Drag(form, new Point(20, 100), new Point(120, 100), new Point(200, 101));
                // Row 100 must be black where x is even and row 99 black where x is odd. That is a
                // checkerboard where x + y is even, with red kept on the other squares.
                for (int x = 90; x < 150; x++)
                {
                    Assert.Equal((x + 100) % 2 == 0 ? Black : Color.Red.ToArgb(), Pixel(form, x, 100));
                    Assert.Equal((x + 99) % 2 == 0 ? Black : Color.Red.ToArgb(), Pixel(form, x, 99));
                }
            }
        }

        [Fact]
        public void SprayBrushSpraysInsideItsCircleWhileHeld()
        {
            using (FormCanvas form = Ui.Start())
            {
                Ui.Click(form, "Tool", "Spray brush");
                Ui.Item(Ui.Button(form, 3).DropDownMenu, "20 pt").PerformClick();
                Ui.Item(Ui.Button(form, 3).DropDownMenu, "Points").PerformClick();
                Ui.Hold(form, 120, 130, 300);
                System.Collections.Generic.List<Point> painted = Ui.Painted(form);
                // More than 20 painted points are required, and each must lie within 21 pixels of
                // (120, 130) on both axes, one more than the 20 pt size chosen above.
                Assert.True(painted.Count > 20);
                Assert.All(painted, p => Assert.True(Math.Abs(p.X - 120) <= 21 && Math.Abs(p.Y - 130) <= 21, p.ToString()));
            }
        }

        [Fact]
        public void EraserPaintsTheBackgroundColour()
        {
            using (FormCanvas form = Ui.Start())
            {
                Ui.Drag(form, new Point(20, 100), new Point(200, 100));
                Ui.Click(form, "Tool", "Eraser");
                // Draw color is disabled while the eraser is active. Erasing over the black stroke
                // must then give white at (100, 100).
                Assert.False(Ui.Item(form.Menu, "Menu", "Draw", "Draw color...").Enabled);
                Ui.Drag(form, new Point(20, 100), new Point(200, 100));
                Assert.Equal(White, Pixel(form, 100, 100));
            }
        }

        [Fact]
        public void ColorPickerTakesThePenColourFromTheCanvas()
        {
            using (FormCanvas form = Ui.Start())
            {
                PresetColor(form, "Blue");
                Ui.Drag(form, new Point(20, 100), new Point(200, 100));
                PresetColor(form, "Black");
                Ui.Click(form, "Tool", "Color Picker");
                // The first picker drag samples the blue line. The second starts on it again but
                // ends off the canvas at x = -5, and the pen must still be blue afterwards.
                Ui.Drag(form, new Point(90, 100), new Point(100, 100));
                Ui.Drag(form, new Point(90, 100), new Point(-5, 300));
                Ui.Click(form, "Tool", "Solid brush");
                Ui.Drag(form, new Point(20, 150), new Point(200, 150));
                Assert.Equal(Color.Blue.ToArgb(), Pixel(form, 100, 150));
                // The swatch is the toolbar image at button 2's ImageIndex. Its pixel (8, 8) must
                // show the picked colour.
                Bitmap swatch = (Bitmap)form.Controls.OfType<ToolBar>().Single().ImageList.Images[Ui.Button(form, 2).ImageIndex];
                Assert.Equal(Color.Blue.ToArgb(), swatch.GetPixel(8, 8).ToArgb());
            }
        }

        [Fact]
        public void LineIsDrawnOnReleaseAndNeverFilled()
        {
            using (FormCanvas form = Ui.Start())
            {
                Ui.Click(form, "Tool", "Rectangle");
                // Fill is turned on under Rectangle, and switching to Line has to disable it.
                Ui.Click(form, "Draw", "Fill");
                Ui.Click(form, "Tool", "Line");
                Assert.False(Ui.Item(form.Menu, "Menu", "Draw", "Fill").Enabled);
                PictureBox canvas = Ui.Canvas(form);
                Ui.Mouse(canvas, "OnMouseDown", MouseButtons.Left, 20, 60);
                Ui.Mouse(canvas, "OnMouseMove", MouseButtons.Left, 200, 160);
                // After the move to (200, 160), (110, 110) sits on the diagonal from (20, 60), yet
                // it must still be white, so nothing is committed before release.
                Assert.Equal(White, Pixel(form, 110, 110));
                Ui.Mouse(canvas, "OnMouseUp", MouseButtons.Left, 200, 60);
                // Releasing at (200, 60) draws the horizontal line y = 60. (110, 110) and (110,
                // 70) stay white, so no diagonal is left behind and nothing is filled.
                Assert.Equal(Black, Pixel(form, 110, 60));
                Assert.Equal(White, Pixel(form, 110, 110));
                Assert.Equal(White, Pixel(form, 110, 70));
            }
        }

        [Fact]
        public void RectangleIsOutlinedOrFilledWhicheverWayTheDragWent()
        {
            using (FormCanvas form = Ui.Start())
            {
                Ui.Click(form, "Tool", "Rectangle");
                // The drag goes from bottom-right to top-left. Outline pixels on x = 50 and y =
                // 160 are black, while the centre (100, 110) is white.
                Ui.Drag(form, new Point(150, 160), new Point(50, 60));
                Assert.Equal(Black, Pixel(form, 50, 110));
                Assert.Equal(Black, Pixel(form, 100, 160));
                Assert.Equal(White, Pixel(form, 100, 110));
                Ui.Click(form, "Draw", "Fill");
                Ui.Drag(form, new Point(150, 160), new Point(50, 60));
                Assert.Equal(Black, Pixel(form, 100, 110));
                // After Fill, the centre is black but x = 160 lies outside the 50..150 span and
                // stays white.
                Assert.Equal(White, Pixel(form, 160, 110));
            }
        }

        [Fact]
        public void EllipseFitsTheDraggedRectangle()
        {
            using (FormCanvas form = Ui.Start())
            {
                Ui.Click(form, "Tool", "Ellipse");
                Ui.Drag(form, new Point(50, 60), new Point(150, 160));
                // (50, 110) and (100, 60) are the left and top extremes of an ellipse in 50..150 ×
                // 60..160. (55, 65) is near the corner, outside the curve, and must stay white.
                Assert.Equal(Black, Pixel(form, 50, 110));
                Assert.Equal(Black, Pixel(form, 100, 60));
                Assert.Equal(White, Pixel(form, 100, 110));
                Assert.Equal(White, Pixel(form, 55, 65));
                Ui.Click(form, "Draw", "Fill");
                Ui.Drag(form, new Point(50, 60), new Point(150, 160));
                Assert.Equal(Black, Pixel(form, 100, 110));
                Assert.Equal(White, Pixel(form, 55, 65));
            }
        }

        [Fact]
        public void CircleIsCentredOnTheStartThroughTheEnd()
        {
            using (FormCanvas form = Ui.Start())
            {
                Ui.Click(form, "Tool", "Circle");
                // The centre is (120, 130) and the end is 40 pixels right, so the radius is 40.
                // The circle then passes through (80, 130) and (120, 90).
                Ui.Drag(form, new Point(120, 130), new Point(160, 130));
                Assert.Equal(Black, Pixel(form, 80, 130));
                Assert.Equal(Black, Pixel(form, 120, 90));
                Assert.Equal(White, Pixel(form, 120, 130));
                Ui.Click(form, "Draw", "Fill");
                // The radius is again 40. (155, 165) lies 35 pixels off on each axis, about 49.5
                // from the centre, so it stays white even when filled.
                Ui.Drag(form, new Point(120, 130), new Point(120, 170));
                Assert.Equal(Black, Pixel(form, 120, 130));
                Assert.Equal(White, Pixel(form, 155, 165));
            }
        }

        [Fact]
        public void TappingTheToolButtonCyclesTheBrushes()
        {
            using (FormCanvas form = Ui.Start())
            {
                Ui.Click(form, "Tool", "Circle");
                // Starting from Circle, the first tap of button 0 selects Solid brush. The taps
                // then run through the four brushes and wrap back to Solid brush, with exactly one
                // Tool item checked each time.
                foreach (string tool in new[] { "Solid brush", "Pattern brush", "Spray brush", "Eraser", "Solid brush" })
                {
                    Ui.Tap(form, 0);
                    Assert.Equal(new[] { tool }, Ui.Item(form.Menu, "Menu", "Tool").MenuItems.Cast<MenuItem>().Where(i => i.Checked).Select(i => i.Text));
                }
            }
        }

        [Fact]
        public void UndoTakesTheLastStrokeBackOnce()
        {
            using (FormCanvas form = Ui.Start())
            {
                Ui.Drag(form, new Point(20, 100), new Point(200, 100));
                Ui.Click(form, "Tool", "Rectangle");
                Ui.Drag(form, new Point(50, 60), new Point(150, 160));
                Ui.Click(form, "Edit", "Undo");
                // Undo removes only the rectangle, so its left edge at (50, 80) is white. The
                // earlier line at (30, 100), left of the rectangle, stays black.
                Assert.Equal(White, Pixel(form, 50, 80));
                Assert.Equal(Black, Pixel(form, 30, 100));
                // Undo is disabled after a single step back, so only one stroke can be undone.
                Assert.False(Ui.Item(form.Menu, "Menu", "Edit", "Undo").Enabled);
            }
        }

        [Fact]
        public void PenWidthDialogAndDropDownSetTheWidthOfTheNextStroke()
        {
            using (FormCanvas form = Ui.Start())
            {
                // The dialog opens showing 5 and is confirmed at 20.
                Ui.Answer<FormPenWidth>(() => Ui.Click(form, "Draw", "Pen width..."), dialog =>
                {
                    NumericUpDown width = dialog.Controls.OfType<NumericUpDown>().Single();
                    Assert.Equal(5m, width.Value);
                    width.Value = 20;
                    Ui.Ok(dialog);
                });
                // Tapping button 3 opens the same dialog, but Cancel discards the 1, so the next
                // stroke is still 20 wide and reaches 8 pixels below centre.
                Ui.Answer<FormPenWidth>(() => Ui.Tap(form, 3), dialog =>
                {
                    dialog.Controls.OfType<NumericUpDown>().Single().Value = 1;
                    Ui.Item(dialog.Menu, "Cancel").PerformClick();
                });
                Ui.Drag(form, new Point(20, 100), new Point(200, 100));
                Assert.Equal(Black, Pixel(form, 100, 108));
                // The 1 pt drop-down item takes effect at once: the centre is black and 2 pixels
                // below is white.
                Ui.Item(Ui.Button(form, 3).DropDownMenu, "1 pt").PerformClick();
                Ui.Drag(form, new Point(20, 150), new Point(200, 150));
                Assert.Equal(Black, Pixel(form, 100, 150));
                Assert.Equal(White, Pixel(form, 100, 152));
            }
        }
    }
}
