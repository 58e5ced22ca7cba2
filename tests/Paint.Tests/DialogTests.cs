/*
 * Tests of the dialogs opened from the canvas and of the HSL colour conversion. Each dialog test
 * opens a dialog through a menu item or toolbar button, checks that it is seeded from the current
 * settings, and changes values. It then confirms that OK applies them and Cancel discards them, by
 * reopening the dialog or drawing and reading back pixels. Some settings live in static fields,
 * such as EraserTool.BkColor. A test that changes one of them sets it back, so that later tests
 * start from the defaults.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Paint.GUI;
using Xunit;

namespace Paint.Tests
{
    public class DialogTests
    {
        /// <summary>
        /// The colour spin boxes are found by control name among all descendants of the dialog.
        /// Renaming them in FormChooseColor breaks every test that picks a colour.
        /// </summary>
        static void PickColor(FormChooseColor dialog, int r, int g, int b)
        {
            NumericUpDown[] boxes = Ui.All<NumericUpDown>(dialog).ToArray();
            boxes.Single(n => n.Name == "numericUpDownRed").Value = r;
            boxes.Single(n => n.Name == "numericUpDownGreen").Value = g;
            boxes.Single(n => n.Name == "numericUpDownBlue").Value = b;
            Ui.Ok(dialog);
        }

        [Fact]
        public void SprayBrushDialogShowsAndSetsSizeAndMode()
        {
            using (FormCanvas form = Ui.Start())
            {
                Ui.Click(form, "Tool", "Spray brush");
                // Size and mode are chosen from toolbar button 3's drop-down first, so the dialog
                // must open showing these values.
                Ui.Item(Ui.Button(form, 3).DropDownMenu, "10 pt").PerformClick();
                Ui.Item(Ui.Button(form, 3).DropDownMenu, "Lines").PerformClick();
                Ui.Answer<FormSprayBrush>(() => Ui.Click(form, "Draw", "Pen width..."), dialog =>
                {
                    Assert.Equal(10m, dialog.Controls.OfType<NumericUpDown>().Single().Value);
                    Assert.Equal(SprayBrushTool.Mode.Lines, dialog.Controls.OfType<ComboBox>().Single().SelectedItem);
                    dialog.Controls.OfType<NumericUpDown>().Single().Value = 50;
                    // Index 2 is Grid, following the order Points, Lines, Grid in which
                    // FormSprayBrush adds its items.
                    dialog.Controls.OfType<ComboBox>().Single().SelectedIndex = 2;
                    Ui.Ok(dialog);
                });
                // Tapping the spray toolbar button opens the same dialog, which must now show the
                // values accepted with OK above.
                Ui.Answer<FormSprayBrush>(() => Ui.Tap(form, 3), dialog =>
                {
                    Assert.Equal(50, (int)dialog.GetValue());
                    Assert.Equal(SprayBrushTool.Mode.Grid, dialog.GetMode());
                    dialog.Controls.OfType<NumericUpDown>().Single().Value = 5;
                    // Size 5 is cancelled, so the stroke below must still use size 50.
                    Ui.Item(dialog.Menu, "Cancel").PerformClick();
                });

                // Holds the pen still at (120, 130), so spraying alone produces the painted
                // points.
                Ui.Hold(form, 120, 130, 600);
                System.Collections.Generic.List<Point> painted = Ui.Painted(form);
                // Grid strokes run along even rows or even columns only, in a circle of 50.
                Assert.All(painted, p => Assert.True(p.X % 2 == 0 || p.Y % 2 == 0, p.ToString()));
                // If the cancelled size 5 had been applied, no point could land more than 20
                // pixels from the centre in x or y. One such point proves 50 was kept.
                Assert.Contains(painted, p => System.Math.Abs(p.X - 120) > 20 || System.Math.Abs(p.Y - 130) > 20);
            }
        }

        [Fact]
        public void FileNewAsksThenMakesACanvasOfTheChosenSizeAndBackground()
        {
            using (FormCanvas form = Ui.Start())
            {
                // A stroke is drawn first, so New... is tested on a canvas that has changed.
                Ui.Drag(form, new Point(20, 100), new Point(200, 100));
                Ui.Answer<FormNewPainting>(() => Ui.Click(form, "File", "New..."), dialog =>
                {
                    // The dialog is seeded with the current canvas width and its white background.
                    Assert.Equal(form.ClientSize.Width, dialog.GetSelectedWidth());
                    Assert.Equal(Color.White.ToArgb(), dialog.GetSelectedColor().ToArgb());
                    // First and last spin boxes are width and height, following the order in which
                    // the form adds its controls.
                    dialog.Controls.OfType<NumericUpDown>().First().Value = 120;
                    dialog.Controls.OfType<NumericUpDown>().Last().Value = 90;
                    Ui.Answer<FormChooseColor>(() => dialog.Controls.OfType<Button>().Single().PerformClick(), choose => PickColor(choose, 255, 255, 0));
                    Ui.Ok(dialog);
                });
                Bitmap picture = Ui.Picture(form);
                Assert.Equal(new Size(120, 90), picture.Size);
                // (60, 45) is the centre of the new 120-by-90 picture, filled with the chosen
                // yellow.
                Assert.Equal(Color.Yellow.ToArgb(), picture.GetPixel(60, 45).ToArgb());

                Ui.Drag(form, new Point(10, 45), new Point(110, 45));
                Ui.Click(form, "Tool", "Eraser");
                // A stroke along row 45 and then an eraser pass along the same row must leave
                // yellow at (60, 45). This shows the eraser paints with the new background colour.
                Ui.Drag(form, new Point(10, 45), new Point(110, 45));
                Assert.Equal(Color.Yellow.ToArgb(), picture.GetPixel(60, 45).ToArgb());

                Ui.Answer<FormNewPainting>(() => Ui.Click(form, "File", "New..."), dialog => Ui.Item(dialog.Menu, "Cancel").PerformClick());
                // Cancel must keep the very same bitmap object, not just an equal copy of it.
                Assert.Same(picture, Ui.Picture(form));
                // EraserTool.BkColor is static, so it is set back to white for tests that run
                // later in the same process.
                EraserTool.BkColor = Color.White;
            }
        }

        [Fact]
        public void ColorDialogSetsThePenColourFromPaletteAndLightness()
        {
            using (FormCanvas form = Ui.Start())
            {
                Ui.Answer<FormChooseColor>(() => Ui.Click(form, "Draw", "Draw color..."), dialog =>
                {
                    PictureBox palette = Ui.All<PictureBox>(dialog).Single(p => p.Name == "pictureBoxColors");
                    PictureBox lightness = Ui.All<PictureBox>(dialog).Single(p => p.Name == "pictureBoxLuminence");
                    // A left press and release at the palette's top-left corner chooses a hue.
                    Ui.Mouse(palette, "OnMouseDown", MouseButtons.Left, 0, 0);
                    Ui.Mouse(palette, "OnMouseUp", MouseButtons.Left, 0, 0);
                    // A press and release at (5, 45) in the lightness strip sets the lightness.
                    // The asserted result is full red with green and blue near 128.
                    Ui.Mouse(lightness, "OnMouseDown", MouseButtons.Left, 5, 45);
                    Ui.Mouse(lightness, "OnMouseUp", MouseButtons.Left, 5, 45);
                    // On the way to OK the mouse crosses both boxes with no button held.
                    Ui.Mouse(palette, "OnMouseMove", MouseButtons.None, 90, 170);
                    Ui.Mouse(lightness, "OnMouseMove", MouseButtons.None, 5, 170);
                    Ui.Ok(dialog);
                });
                Ui.Drag(form, new Point(20, 100), new Point(200, 100));
                // (100, 100) lies on the stroke from (20, 100) to (200, 100), so it holds the pen
                // colour.
                Color c = Ui.Picture(form).GetPixel(100, 100);
                Assert.Equal(255, c.R);
                Assert.InRange(c.G, 120, 135);
                Assert.InRange(c.B, 120, 135);

                // A colour picked from toolbar button 2's drop-down must seed the dialog that
                // tapping the same button opens.
                Ui.Item(Ui.Button(form, 2).DropDownMenu, "Green").PerformClick();
                Ui.Answer<FormChooseColor>(() => Ui.Tap(form, 2), dialog =>
                {
                    Assert.Equal(Color.Green.ToArgb(), dialog.GetColor().ToArgb());
                    Ui.Item(dialog.Menu, "Cancel").PerformClick();
                });
            }
        }

        [Fact]
        public void HslConversionKeepsHueSaturationAndLightness()
        {
            // Hue is on a 0..255 scale here, so pure green, one third of the way round, is 255 / 3
            // = 85.
            Assert.Equal(85, HslColor.FromRgb(Color.FromArgb(0, 255, 0)).H);
            // A grey has no hue or saturation, so it must convert back exactly.
            HslColor grey = HslColor.FromRgb(Color.FromArgb(128, 128, 128));
            Assert.Equal(0, grey.S);
            Assert.Equal(Color.FromArgb(128, 128, 128), grey.ToRgb());
            foreach (Color c in new[] { Color.FromArgb(255, 0, 0), Color.FromArgb(30, 60, 200), Color.FromArgb(250, 240, 10) })
            {
                Color back = new HslColor(c).ToRgb();
                // Each channel may differ by up to 6 after converting to HSL and back.
                Assert.InRange(back.R - c.R, -6, 6);
                Assert.InRange(back.G - c.G, -6, 6);
                Assert.InRange(back.B - c.B, -6, 6);
            }
        }

        [Fact]
        public void FillImageFillsTheCanvasUndoablyAndMarksItChanged()
        {
            using (FormCanvas form = Ui.Start())
            {
                // The screen is repainted at once, while the picture is already blue.
                bool paintedBlue = false;
                // Records whether any repaint saw the centre pixel (120, 134) already blue. This
                // proves the fill is applied to the picture before the screen is redrawn.
                Ui.Canvas(form).Paint += (sender, e) => paintedBlue |= Ui.Picture(form).GetPixel(120, 134).ToArgb() == Color.Blue.ToArgb();
                Ui.Answer<FormChooseColor>(() => Ui.Click(form, "Edit", "Fill image..."), dialog => PickColor(dialog, 0, 0, 255));
                Assert.True(paintedBlue);
                Assert.Equal(Color.Blue.ToArgb(), Ui.Picture(form).GetPixel(0, 0).ToArgb());
                // (239, 267) is the far corner of the 240-by-268 picture, so the whole image is
                // filled.
                Assert.Equal(Color.Blue.ToArgb(), Ui.Picture(form).GetPixel(239, 267).ToArgb());
                // Deactivation writes the auto-save only after a change, so the file's presence
                // shows the fill marked the canvas changed.
                Ui.Raise(form, "OnDeactivate", System.EventArgs.Empty);
                Assert.True(System.IO.File.Exists(Ui.AutoSavePath(form)));
                Ui.Click(form, "Edit", "Undo");
                Assert.Equal(Color.White.ToArgb(), Ui.Picture(form).GetPixel(0, 0).ToArgb());
                // The auto-save file is removed so that the next FormCanvas does not start by
                // offering to load it.
                System.IO.File.Delete(Ui.AutoSavePath(form));
            }
        }
    }
}
