/*
 * Tests of auto-save, Save, Save as and Open, driven through the real file dialogs. Auto-save must
 * be written on deactivation only after a change, and also on closing. The next start then offers
 * to load it, and the offer can be accepted or dismissed. Files saved as PNG must open back, a
 * failed open must leave the picture and the save path as they were, and every test deletes the
 * files it creates.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Paint.Tests
{
    public class FileTests
    {
        /// <summary>
        /// Types path into the file dialog and clicks button, after giving the dialog time to finish
        /// its thumbnails: closing it while they are made locks Mono's dialog up.
        /// </summary>
        static void Type(Form fileDialog, string path, string button)
        {
            Ui.Pump(500);
            // Only the editable plain ComboBox, matched by exact type and not a subclass, takes
            // the typed path. This avoids the dialog's other combo boxes.
            Ui.All<ComboBox>(fileDialog).Single(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            Ui.All<Button>(fileDialog).Single(b => b.Text == button).PerformClick();
        }

        static string TempPng()
        {
            // A random name in the temp folder lets test runs avoid each other's files.
            return Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");
        }

        [Fact]
        public void AutoSaveIsWrittenOnDeactivationOnlyWhenChanged()
        {
            using (FormCanvas form = Ui.Start())
            {
                string autoSave = Ui.AutoSavePath(form);
                // A fresh canvas has no changes, so deactivating it must not create the file.
                Ui.Raise(form, "OnDeactivate", System.EventArgs.Empty);
                Assert.False(File.Exists(autoSave));
                Ui.Drag(form, new Point(20, 100), new Point(200, 100));
                Ui.Raise(form, "OnDeactivate", System.EventArgs.Empty);
                using (Bitmap saved = new Bitmap(autoSave))
                {
                    Assert.Equal(Color.Black.ToArgb(), saved.GetPixel(100, 100).ToArgb());
                }
                // A leftover auto-save file would make the next start show the load offer instead
                // of the canvas, as the restore test shows.
                File.Delete(autoSave);
            }
        }

        [Fact]
        public void AutoSaveOnClosingIsOfferedAndRestoredAtTheNextStart()
        {
            string autoSave;
            using (FormCanvas form = Ui.Start())
            {
                autoSave = Ui.AutoSavePath(form);
                Ui.Drag(form, new Point(20, 100), new Point(200, 100));
                // Closing a changed canvas writes the auto-save file, which the next start finds.
                form.Close();
            }
            Assert.True(File.Exists(autoSave));

            using (FormCanvas form = new FormCanvas())
            {
                form.Show();
                Button offer = form.Controls.OfType<Button>().Single(b => b.Text == "Load Auto-Save File");
                Assert.True(offer.Visible);
                // While the offer is shown, the canvas stays hidden until the user decides.
                Assert.False(Ui.Canvas(form).Visible);
                offer.PerformClick();
                Assert.False(offer.Visible);
                Assert.True(Ui.Canvas(form).Visible);
                Assert.Equal(Color.Black.ToArgb(), Ui.Picture(form).GetPixel(100, 100).ToArgb());

                Ui.Boxes.Clear();
                Ui.Answer<FormNewPainting>(() => Ui.Click(form, "File", "New..."), dialog => Ui.Item(dialog.Menu, "Cancel").PerformClick());
                // Exactly one message box, a Question, must come before the New dialog on the
                // restored picture.
                Assert.Equal(new[] { "Question" }, Ui.Boxes);
            }

            using (FormCanvas form = new FormCanvas())
            {
                form.Show();
                // The auto-save still exists here. A mouse release on the form itself dismisses
                // the offer without loading, so the canvas shows white where the stroke was.
                Ui.Mouse(form, "OnMouseUp", MouseButtons.Left, 100, 100);
                Assert.True(Ui.Canvas(form).Visible);
                Assert.Equal(Color.White.ToArgb(), Ui.Picture(form).GetPixel(100, 100).ToArgb());
            }
            // Deleted only now, because the third start needs the file that the first one wrote.
            File.Delete(autoSave);
        }

        [Fact]
        public void SaveAsWritesAPngThatOpenReadsBack()
        {
            string path = TempPng();
            using (FormCanvas form = Ui.Start())
            {
                Ui.Drag(form, new Point(20, 100), new Point(200, 100));
                Ui.Answer<Form>(() => Ui.Click(form, "File", "Save as..."), dialog => Type(dialog, path, "Save"));
                using (Bitmap saved = new Bitmap(path))
                {
                    Assert.Equal(Color.Black.ToArgb(), saved.GetPixel(100, 100).ToArgb());
                }
                // Saving leaves no auto-save file behind.
                Assert.False(File.Exists(Ui.AutoSavePath(form)));

                Ui.Drag(form, new Point(20, 150), new Point(200, 150));
                // Save with a known path writes straight to it with no dialog, so the second
                // stroke must appear in the same file.
                Ui.Click(form, "File", "Save");
                using (Bitmap saved = new Bitmap(path))
                {
                    Assert.Equal(Color.Black.ToArgb(), saved.GetPixel(100, 150).ToArgb());
                }
            }

            using (FormCanvas form = Ui.Start())
            {
                Ui.Drag(form, new Point(20, 200), new Point(200, 200));
                Ui.Answer<Form>(() => Ui.Click(form, "File", "Open..."), dialog => Type(dialog, path, "Open"));
                Assert.Equal(Color.Black.ToArgb(), Ui.Picture(form).GetPixel(100, 150).ToArgb());
                // Open replaces the unsaved stroke at row 200 with the saved picture, which has
                // rows 100 and 150 only.
                Assert.Equal(Color.White.ToArgb(), Ui.Picture(form).GetPixel(100, 200).ToArgb());

                string text = Path.ChangeExtension(TempPng(), ".txt");
                File.WriteAllText(text, "not an image");
                Ui.Boxes.Clear();
                Ui.Answer<Form>(() => Ui.Click(form, "File", "Open..."), dialog => Type(dialog, text, "Open"));
                // A file that is not an image shows one Error message box and leaves the picture
                // unchanged.
                Assert.Equal(new[] { "Error" }, Ui.Boxes);
                Assert.Equal(Color.Black.ToArgb(), Ui.Picture(form).GetPixel(100, 150).ToArgb());
                Ui.Drag(form, new Point(20, 200), new Point(200, 200));
                // Save still writes to the PNG path from the earlier successful Open, showing that
                // the failed open did not replace the current file path.
                Ui.Click(form, "File", "Save");
                using (Bitmap saved = new Bitmap(path))
                {
                    Assert.Equal(Color.Black.ToArgb(), saved.GetPixel(100, 200).ToArgb());
                }
                File.Delete(text);
            }
            File.Delete(path);
        }
    }
}
