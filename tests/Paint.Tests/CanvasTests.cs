/*
 * End-to-end checks of the main canvas form, driven through the Ui test helpers. They cover the
 * start-up menu, toolbar and blank white picture, and check that mouse moves with no button held
 * draw nothing. They also cover keeping the Fill menu item and the fifth toolbar button in step,
 * and the about box text.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Paint.Tests
{
    public class CanvasTests
    {
        [Fact]
        public void StartShowsMenuToolbarAndBlankWhiteCanvasOfClientSize()
        {
            using (FormCanvas form = Ui.Start())
            {
                // The top-level menu order is fixed, so a menu added or reordered fails here.
                Assert.Equal(new[] { "File", "Tool", "Draw", "Edit" }, Ui.Item(form.Menu, "Menu").MenuItems.Cast<MenuItem>().Select(i => i.Text));
                Assert.Equal(5, form.Controls.OfType<ToolBar>().Single().Buttons.Count);
                Bitmap picture = Ui.Picture(form);
                Assert.Equal(form.ClientSize, picture.Size);
                Assert.True(Ui.Canvas(form).Visible);
                // The centre pixel of a fresh canvas is white, showing the picture starts as a
                // blank white bitmap.
                Assert.Equal(Color.White.ToArgb(), picture.GetPixel(picture.Width / 2, picture.Height / 2).ToArgb());
                // Solid brush is the tool selected at start-up.
                Assert.True(Ui.Item(form.Menu, "Menu", "Tool", "Solid brush").Checked);
            }
        }

        [Fact]
        public void MovingWithNoButtonHeldLeavesTheCanvasUntouched()
        {
            using (FormCanvas form = Ui.Start())
            {
                foreach (Point p in new[] { new Point(10, 40), new Point(100, 120), new Point(200, 60) })
                {
                    // Only moves are sent here, with no press or release, so no tool may start a
                    // stroke.
                    Ui.Mouse(Ui.Canvas(form), "OnMouseMove", MouseButtons.None, p.X, p.Y);
                }
                Bitmap picture = Ui.Picture(form);
                // The pixel (55, 80) lies on the segment from (10, 40) to (100, 120), since 40 +
                // 45 × 80 / 90 = 80, and (100, 120) is a visited point. Both staying white proves
                // nothing was joined.
                Assert.Equal(Color.White.ToArgb(), picture.GetPixel(55, 80).ToArgb());
                Assert.Equal(Color.White.ToArgb(), picture.GetPixel(100, 120).ToArgb());
            }
        }

        [Fact]
        public void DrawFillTogglesTheFilledToolbarButton()
        {
            using (FormCanvas form = Ui.Start())
            {
                Ui.Click(form, "Tool", "Rectangle");
                Ui.Click(form, "Draw", "Fill");
                // Toolbar button index 4 mirrors the fill state, so the menu command must push it.
                Assert.True(Ui.Button(form, 4).Pushed);
                Assert.True(Ui.Item(form.Menu, "Menu", "Draw", "Fill").Checked);
                // Tapping the button toggles back the other way, and the menu check mark must
                // follow it.
                Ui.Tap(form, 4);
                Assert.False(Ui.Item(form.Menu, "Menu", "Draw", "Fill").Checked);
            }
        }

        [Fact]
        public void AboutShowsTheTitleAndVersion()
        {
            using (FormCanvas form = Ui.Start())
            {
                Ui.Answer<FormAbout>(() => Ui.Click(form, "File", "About..."), about =>
                {
                    Assert.Contains(about.Controls.OfType<Label>(), l => l.Text == "Paint");
                    // The version label text comes from the assembly version, so changing that
                    // version breaks this prefix.
                    Assert.Contains(about.Controls.OfType<Label>(), l => l.Text.StartsWith("Version 1.0"));
                    Ui.Ok(about);
                });
            }
        }
    }
}
