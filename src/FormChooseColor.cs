/*
 * Runs a color-picker dialog: the caller seeds it with Init, the user picks hue and saturation on
 * a color image, luminance on a vertical bar, or types into six spinners, and the caller reads
 * GetColor after it closes. Every input path ends in one of the two SetColor overloads, which keep
 * m_color and m_hslColor in step and redraw through DisplayCurrentColor. That redraw writes back
 * into the spinners, whose change handlers compare against the stored color so the write-back
 * starts no further update. The static s_lumChanged flag decides whether picks on the color image
 * keep the chosen luminance.
 */
namespace Paint
{
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

public class FormChooseColor : System.Windows.Forms.Form
{
    private System.ComponentModel.IContainer components;

    private System.Windows.Forms.MainMenu mainMenu1;
    private System.Windows.Forms.PictureBox pictureBoxColors;
    private System.Windows.Forms.MenuItem menuItemOk;
    private System.Windows.Forms.MenuItem menuItemCancel;

	public FormChooseColor()
	{
		//
		// Required for Windows Form Designer support
		//
		InitializeComponent();
	}

    private Color m_color;
    private HslColor m_hslColor;

    /// <summary>
    /// Call before showing the dialog: Load displays whatever these two fields hold.
    /// </summary>
    public void Init( Color color ) {
        m_color = color;
        m_hslColor = HslColor.FromRgb( color );
    }
    /// <summary>
    /// Returns the last picked color whichever menu item closed the dialog; the caller tells OK
    /// from Cancel by DialogResult.
    /// </summary>
    public Color GetColor() {
        return m_color;
    }

    private void menuItemOk_Click(object sender, System.EventArgs e) {
        DialogResult = DialogResult.OK;
        Close();
    }

    private void menuItemCancel_Click(object sender, System.EventArgs e) {
        DialogResult = DialogResult.Cancel;
        Close();
    }

    private System.Windows.Forms.PictureBox pictureBoxLuminence;

    private Bitmap m_colorsImage;
    private Bitmap m_luminanceImage;
    private Bitmap m_lum;

    private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
    private System.Windows.Forms.Panel panelColors;
    private System.Windows.Forms.Panel panelControls;
    private System.Windows.Forms.Panel panelFrame;
    private System.Windows.Forms.Panel panelColorPreview;
    private System.Windows.Forms.NumericUpDown numericUpDownBlue;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.NumericUpDown numericUpDownGreen;
    private System.Windows.Forms.Label label2;
    private System.Windows.Forms.NumericUpDown numericUpDownRed;
    private System.Windows.Forms.Label label3;
    private System.Windows.Forms.Label label4;
    private System.Windows.Forms.NumericUpDown numericUpDownHue;
    private System.Windows.Forms.Label label5;
    private System.Windows.Forms.NumericUpDown numericUpDownSat;
    private System.Windows.Forms.Label label6;
    private System.Windows.Forms.NumericUpDown numericUpDownLum;

    /// <summary>
    /// m_lum is sized to the luminance picture box and redrawn by DisplayCurrentColor on every
    /// color change.
    /// </summary>
    private void FormChooseColor_Load(object sender, System.EventArgs e) {
        // create images
        m_colorsImage = Resource1.ColorsImage;
        pictureBoxColors.Image = m_colorsImage;
        pictureBoxColors.SizeMode = PictureBoxSizeMode.StretchImage;

        m_luminanceImage = Resource1.LuminanceImage;
        m_lum = new Bitmap( pictureBoxLuminence.Width, pictureBoxLuminence.Height );
        pictureBoxLuminence.Image = m_lum;
        DisplayCurrentColor();
    }

    /// <summary>
    /// Assigning only on a real change keeps ValueChanged from firing for values that stay the
    /// same.
    /// </summary>
    private static void SetNumericControlValue( NumericUpDown control, int value ) {
        if ( control.Value != value ) {
            control.Value = value;
        }
    }

    /// <summary>
    /// Pushes the stored color into all six spinners, the preview panel and the luminance bar; each
    /// spinner's ValueChanged handler then finds its value equal to the stored color and does
    /// nothing.
    /// </summary>
    private void DisplayCurrentColor() {
        SetNumericControlValue( numericUpDownHue, m_hslColor.H );
        SetNumericControlValue( numericUpDownSat, m_hslColor.S );
        SetNumericControlValue( numericUpDownLum, m_hslColor.L );

        SetNumericControlValue( numericUpDownRed, m_color.R );
        SetNumericControlValue( numericUpDownGreen, m_color.G );
        SetNumericControlValue( numericUpDownBlue, m_color.B );

        panelColorPreview.BackColor = m_color;

        // The bar fills the picture box except a 3-pixel strip on the right, which holds a black
        // arrow at the current luminance; y puts high luminance at the top, e.g. with a 180-pixel
        // box L 255 gives 180 - 180 - 1 = -1 and L 0 gives 179, and a 5-pixel band of the current
        // color is centred on y.
        using ( Graphics g = Graphics.FromImage( m_lum ) ) {
            // draw the luminance bar
            g.DrawImage(
                m_luminanceImage,
                new Rectangle( 0, 0, pictureBoxLuminence.Width - 3, pictureBoxLuminence.Height ),
                new Rectangle( 0, 0, m_luminanceImage.Width, m_luminanceImage.Height ),
                GraphicsUnit.Pixel );

            // figure out where the position indicator should be
            int y = pictureBoxLuminence.Height -
                m_hslColor.L * pictureBoxLuminence.Height / HslColor.MAXL - 1;

            // draw the indicator
            Brush b = new SolidBrush( m_color );
            g.FillRectangle( b, 0, y - 2, pictureBoxLuminence.Width - 3, 5 );
            b.Dispose();
            Point[] p = new Point[3];
            p[0] = new Point( pictureBoxLuminence.Width - 3, y );
            p[1] = new Point( pictureBoxLuminence.Width, y - 4 );
            p[2] = new Point( pictureBoxLuminence.Width, y + 4 );
            // The strip is cleared to white each time so the previous arrow disappears.
            g.FillRectangle( Brushes.White,
                pictureBoxLuminence.Width - 3, 0, 3, pictureBoxLuminence.Height );
            g.FillPolygon( Brushes.Black, p );
        }
        pictureBoxLuminence.Refresh();
    }

    /// <summary>
    /// Both overloads set one form, derive the other and redraw, so the two fields describe the
    /// same color up to conversion rounding.
    /// </summary>
    private void SetColor( Color c ) {
        m_color = c;
        m_hslColor = HslColor.FromRgb( c );
        DisplayCurrentColor();
    }

    private void SetColor( HslColor hsl ) {
        m_hslColor = hsl;
        m_color = m_hslColor.ToRgb();
        DisplayCurrentColor();
    }

    /// <summary>
    /// Static, so shared by every instance of this dialog; once set by a luminance drag or a Lum or
    /// RGB spinner change, picks on the color image keep the Lum spinner's value instead of 127.
    /// </summary>
    static bool s_lumChanged;
    /// <summary>
    /// Scales control coordinates to image pixels and clamps them, since mouse capture can report
    /// points outside the box; e.g. x 200 on the 180-pixel box maps past the image and is clamped
    /// to its last column. Only hue and saturation come from the pixel.
    /// </summary>
    private HslColor GetBitmapColor( int x, int y ) {
        x = x * m_colorsImage.Width / pictureBoxColors.Width;
        y = y * m_colorsImage.Height / pictureBoxColors.Height;
        if ( x < 0 ) {
            x = 0;
        } else if ( x >= m_colorsImage.Width ) {
            x = m_colorsImage.Width - 1;
        }
        if ( y < 0 ) {
            y = 0;
        } else if ( y >= m_colorsImage.Height ) {
            y = m_colorsImage.Height - 1;
        }
        Color c = m_colorsImage.GetPixel( x, y );
        HslColor hsl = HslColor.FromRgb( c );
        if ( s_lumChanged ) {
            hsl.L = (ushort)numericUpDownLum.Value;
        } else {
            hsl.L = 127;
        }
        return hsl;
    }

    /// <summary>
    /// Reads column 0 of the luminance image at the scaled row, e.g. y 90 on the 180-pixel box
    /// picks the middle row, and keeps only its luminance; hue and saturation come from the
    /// spinners.
    /// </summary>
    private HslColor GetLumColor( int y ) {
        y = y * m_luminanceImage.Height / pictureBoxLuminence.Height;
        // bound the coordinates to the image
        if ( y < 0 ) {
            y = 0;
        } else if ( y >= m_luminanceImage.Height ) {
            y = m_luminanceImage.Height - 1;
        }
        // build a color based on the current luminance location, and the H and S values
        Color c = m_luminanceImage.GetPixel( 0, y );
        return new HslColor( c ) { H = (ushort)numericUpDownHue.Value, S = (ushort)numericUpDownSat.Value };
    }

    private void pictureBoxColors_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
        // Capture keeps move and up events coming while the drag leaves the picture box.
        pictureBoxColors.Capture = true;
        SetColor( GetBitmapColor( e.X, e.Y ) );
    }

    private void pictureBoxColors_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
        SetColor( GetBitmapColor( e.X, e.Y ) );
        pictureBoxColors.Capture = false;
    }

    private void pictureBoxColors_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
        // Moves with no button pressed are hovers, not drags.
        if ( e.Button == MouseButtons.None ) return;
        SetColor( GetBitmapColor( e.X, e.Y ) );
    }

    private void pictureBoxLuminence_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e) {
        pictureBoxLuminence.Capture = true;
        // From here on, picks on the color image keep the luminance rather than resetting it.
        s_lumChanged = true;
        SetColor( GetLumColor( e.Y ) );
    }

    private void pictureBoxLuminence_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e) {
        if ( e.Button == MouseButtons.None ) return;
        SetColor( GetLumColor( e.Y ) );
    }

    private void pictureBoxLuminence_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e) {
        pictureBoxLuminence.Capture = false;
        SetColor( GetLumColor( e.Y ) );
    }

    /// <summary>
    /// The comparison skips the write-back from DisplayCurrentColor; a real edit rebuilds the color
    /// from all three HSL spinners.
    /// </summary>
    private void numericUpDownHue_ValueChanged(object sender, System.EventArgs e) {
        if ( (ushort)numericUpDownHue.Value != m_hslColor.H ) {
            SetColor( new HslColor(
                (ushort)numericUpDownHue.Value,
                (ushort)numericUpDownSat.Value,
                (ushort)numericUpDownLum.Value
            ) );
        }
    }

    private void numericUpDownSat_ValueChanged(object sender, System.EventArgs e) {
        if ( (ushort)numericUpDownSat.Value != m_hslColor.S ) {
            SetColor( new HslColor(
                (ushort)numericUpDownHue.Value,
                (ushort)numericUpDownSat.Value,
                (ushort)numericUpDownLum.Value
            ) );
        }
    }

    private void numericUpDownLum_ValueChanged(object sender, System.EventArgs e) {
        if ( (ushort)numericUpDownLum.Value != m_hslColor.L ) {
            SetColor( new HslColor(
                (ushort)numericUpDownHue.Value,
                (ushort)numericUpDownSat.Value,
                (ushort)numericUpDownLum.Value
            ) );
            s_lumChanged = true;
        }
    }

    /// <summary>
    /// RGB edits rebuild the color from the three RGB spinners; afterwards the Lum spinner holds
    /// the new color's luminance, which later image picks keep.
    /// </summary>
    private void numericUpDownRed_ValueChanged(object sender, System.EventArgs e) {
        if ( (ushort)numericUpDownRed.Value != m_color.R ) {
            SetColor( Color.FromArgb(
                (ushort)numericUpDownRed.Value,
                (ushort)numericUpDownGreen.Value,
                (ushort)numericUpDownBlue.Value
            ) );
            s_lumChanged = true;
        }
    }

    private void numericUpDownGreen_ValueChanged(object sender, System.EventArgs e) {
        if ( (ushort)numericUpDownGreen.Value != m_color.G ) {
            SetColor( Color.FromArgb(
                (ushort)numericUpDownRed.Value,
                (ushort)numericUpDownGreen.Value,
                (ushort)numericUpDownBlue.Value
            ) );
            s_lumChanged = true;
        }
    }

    private void numericUpDownBlue_ValueChanged(object sender, System.EventArgs e) {
        if ( (ushort)numericUpDownBlue.Value != m_color.B ) {
            SetColor( Color.FromArgb(
                (ushort)numericUpDownRed.Value,
                (ushort)numericUpDownGreen.Value,
                (ushort)numericUpDownBlue.Value
            ) );
            s_lumChanged = true;
        }
    }

    private void inputPanel1_EnabledChanged(object sender, System.EventArgs e) {
        // Hides the color image and luminance bar while the input panel is enabled, and shows them
        // again when it is disabled.
        if ( inputPanel1.Enabled ) {
            panelColors.Visible = false;
        } else {
            panelColors.Visible = true;
        }
    }

    /// <summary>
    /// Reruns the hue change check on each key press in the hue box.
    /// </summary>
    private void numericUpDownHue_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e) {
        numericUpDownHue_ValueChanged( sender, e );
    }


    protected override void Dispose( bool disposing ) {
        if( disposing && (components != null) ) {
            components.Dispose();
        }
        base.Dispose( disposing );
        // The bitmaps are made by Load, so a dialog that was never shown has none.
        if ( disposing && m_lum != null ) {
            m_colorsImage.Dispose();
            m_luminanceImage.Dispose();
            m_lum.Dispose();
        }
    }

    /// <summary>
    /// All six spinners get Maximum 255, matching the byte range of RGB and the 255 maxima of
    /// HslColor, so the ushort casts in the change handlers stay in range.
    /// </summary>
    private void InitializeComponent() {
        this.components = new System.ComponentModel.Container();
        this.mainMenu1 = new System.Windows.Forms.MainMenu();
        this.menuItemOk = new System.Windows.Forms.MenuItem();
        this.menuItemCancel = new System.Windows.Forms.MenuItem();
        this.pictureBoxColors = new System.Windows.Forms.PictureBox();
        this.pictureBoxLuminence = new System.Windows.Forms.PictureBox();
        this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel( this.components );
        this.panelColors = new System.Windows.Forms.Panel();
        this.panelControls = new System.Windows.Forms.Panel();
        this.panelFrame = new System.Windows.Forms.Panel();
        this.panelColorPreview = new System.Windows.Forms.Panel();
        this.numericUpDownBlue = new System.Windows.Forms.NumericUpDown();
        this.numericUpDownGreen = new System.Windows.Forms.NumericUpDown();
        this.numericUpDownRed = new System.Windows.Forms.NumericUpDown();
        this.label4 = new System.Windows.Forms.Label();
        this.label5 = new System.Windows.Forms.Label();
        this.label6 = new System.Windows.Forms.Label();
        this.numericUpDownLum = new System.Windows.Forms.NumericUpDown();
        this.numericUpDownSat = new System.Windows.Forms.NumericUpDown();
        this.numericUpDownHue = new System.Windows.Forms.NumericUpDown();
        this.label3 = new System.Windows.Forms.Label();
        this.label2 = new System.Windows.Forms.Label();
        this.label1 = new System.Windows.Forms.Label();
        this.panelColors.SuspendLayout();
        this.panelControls.SuspendLayout();
        this.panelFrame.SuspendLayout();
        this.SuspendLayout();
        // 
        // mainMenu1
        // 
        this.mainMenu1.MenuItems.Add( this.menuItemOk );
        this.mainMenu1.MenuItems.Add( this.menuItemCancel );
        // 
        // menuItemOk
        // 
        this.menuItemOk.Text = "OK";
        this.menuItemOk.Click += new System.EventHandler( this.menuItemOk_Click );
        // 
        // menuItemCancel
        // 
        this.menuItemCancel.Text = "Cancel";
        this.menuItemCancel.Click += new System.EventHandler( this.menuItemCancel_Click );
        // 
        // pictureBoxColors
        // 
        this.pictureBoxColors.Location = new System.Drawing.Point(3, 5);
        this.pictureBoxColors.Name = "pictureBoxColors";
        this.pictureBoxColors.Size = new System.Drawing.Size(180, 180);
        this.pictureBoxColors.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxColors_MouseMove);
        this.pictureBoxColors.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxColors_MouseDown);
        this.pictureBoxColors.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxColors_MouseUp);
        // 
        // pictureBoxLuminence
        // 
        this.pictureBoxLuminence.Location = new System.Drawing.Point(189, 5);
        this.pictureBoxLuminence.Name = "pictureBoxLuminence";
        this.pictureBoxLuminence.Size = new System.Drawing.Size(16, 180);
        this.pictureBoxLuminence.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLuminence_MouseMove);
        this.pictureBoxLuminence.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLuminence_MouseDown);
        this.pictureBoxLuminence.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxLuminence_MouseUp);
        // 
        // inputPanel1
        // 
        this.inputPanel1.EnabledChanged += new System.EventHandler(this.inputPanel1_EnabledChanged);
        // 
        // panelColors
        // 
        this.panelColors.Controls.Add(this.pictureBoxColors);
        this.panelColors.Controls.Add(this.pictureBoxLuminence);
        this.panelColors.Dock = System.Windows.Forms.DockStyle.Top;
        this.panelColors.Location = new System.Drawing.Point(0, 0);
        this.panelColors.Name = "panelColors";
        this.panelColors.Size = new System.Drawing.Size(240, 187);
        // 
        // panelControls
        // 
        this.panelControls.Controls.Add(this.panelFrame);
        this.panelControls.Controls.Add(this.numericUpDownBlue);
        this.panelControls.Controls.Add(this.label1);
        this.panelControls.Controls.Add(this.numericUpDownGreen);
        this.panelControls.Controls.Add(this.label2);
        this.panelControls.Controls.Add(this.numericUpDownRed);
        this.panelControls.Controls.Add(this.label3);
        this.panelControls.Controls.Add(this.label4);
        this.panelControls.Controls.Add(this.numericUpDownHue);
        this.panelControls.Controls.Add(this.label5);
        this.panelControls.Controls.Add(this.numericUpDownSat);
        this.panelControls.Controls.Add(this.label6);
        this.panelControls.Controls.Add(this.numericUpDownLum);
        this.panelControls.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.panelControls.Location = new System.Drawing.Point(0, 187);
        this.panelControls.Name = "panelControls";
        this.panelControls.Size = new System.Drawing.Size(240, 81);
        // 
        // panelFrame
        // 
        this.panelFrame.BackColor = System.Drawing.SystemColors.WindowFrame;
        this.panelFrame.Controls.Add(this.panelColorPreview);
        this.panelFrame.Location = new System.Drawing.Point(183, 3);
        this.panelFrame.Name = "panelFrame";
        this.panelFrame.Size = new System.Drawing.Size(54, 74);
        // 
        // panelColorPreview
        // 
        this.panelColorPreview.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
        this.panelColorPreview.Location = new System.Drawing.Point(3, 3);
        this.panelColorPreview.Name = "panelColorPreview";
        this.panelColorPreview.Size = new System.Drawing.Size(48, 68);
        // 
        // numericUpDownBlue
        // 
        this.numericUpDownBlue.Location = new System.Drawing.Point(117, 57);
        this.numericUpDownBlue.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
        this.numericUpDownBlue.Name = "numericUpDownBlue";
        this.numericUpDownBlue.Size = new System.Drawing.Size(60, 22);
        this.numericUpDownBlue.TabIndex = 27;
        this.numericUpDownBlue.ValueChanged += new System.EventHandler(this.numericUpDownBlue_ValueChanged);
        // 
        // numericUpDownGreen
        // 
        this.numericUpDownGreen.Location = new System.Drawing.Point(117, 29);
        this.numericUpDownGreen.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
        this.numericUpDownGreen.Name = "numericUpDownGreen";
        this.numericUpDownGreen.Size = new System.Drawing.Size(60, 22);
        this.numericUpDownGreen.TabIndex = 26;
        this.numericUpDownGreen.ValueChanged += new System.EventHandler(this.numericUpDownGreen_ValueChanged);
        // 
        // numericUpDownRed
        // 
        this.numericUpDownRed.Location = new System.Drawing.Point(117, 1);
        this.numericUpDownRed.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
        this.numericUpDownRed.Name = "numericUpDownRed";
        this.numericUpDownRed.Size = new System.Drawing.Size(60, 22);
        this.numericUpDownRed.TabIndex = 25;
        this.numericUpDownRed.ValueChanged += new System.EventHandler(this.numericUpDownRed_ValueChanged);
        // 
        // label4
        // 
        this.label4.Location = new System.Drawing.Point(101, 59);
        this.label4.Name = "label4";
        this.label4.Size = new System.Drawing.Size(10, 20);
        this.label4.Text = "B";
        // 
        // label5
        // 
        this.label5.Location = new System.Drawing.Point(101, 31);
        this.label5.Name = "label5";
        this.label5.Size = new System.Drawing.Size(10, 20);
        this.label5.Text = "G";
        // 
        // label6
        // 
        this.label6.Location = new System.Drawing.Point(101, 3);
        this.label6.Name = "label6";
        this.label6.Size = new System.Drawing.Size(10, 20);
        this.label6.Text = "R";
        // 
        // numericUpDownLum
        //
        this.numericUpDownLum.Location = new System.Drawing.Point(35, 57);
        this.numericUpDownLum.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
        this.numericUpDownLum.Name = "numericUpDownLum";
        this.numericUpDownLum.Size = new System.Drawing.Size(60, 22);
        this.numericUpDownLum.TabIndex = 24;
        this.numericUpDownLum.ValueChanged += new System.EventHandler(this.numericUpDownLum_ValueChanged);
        // 
        // numericUpDownSat
        // 
        this.numericUpDownSat.Location = new System.Drawing.Point(35, 29);
        this.numericUpDownSat.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
        this.numericUpDownSat.Name = "numericUpDownSat";
        this.numericUpDownSat.Size = new System.Drawing.Size(60, 22);
        this.numericUpDownSat.TabIndex = 23;
        this.numericUpDownSat.ValueChanged += new System.EventHandler(this.numericUpDownSat_ValueChanged);
        // 
        // numericUpDownHue
        // 
        this.numericUpDownHue.Location = new System.Drawing.Point(35, 1);
        this.numericUpDownHue.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
        this.numericUpDownHue.Name = "numericUpDownHue";
        this.numericUpDownHue.Size = new System.Drawing.Size(60, 22);
        this.numericUpDownHue.TabIndex = 22;
        this.numericUpDownHue.ValueChanged += new System.EventHandler(this.numericUpDownHue_ValueChanged);
        this.numericUpDownHue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownHue_KeyPress);
        // 
        // label3
        // 
        this.label3.Location = new System.Drawing.Point(3, 59);
        this.label3.Name = "label3";
        this.label3.Size = new System.Drawing.Size(28, 20);
        this.label3.Text = "Lum";
        // 
        // label2
        // 
        this.label2.Location = new System.Drawing.Point(3, 31);
        this.label2.Name = "label2";
        this.label2.Size = new System.Drawing.Size(26, 20);
        this.label2.Text = "Sat";
        // 
        // label1
        // 
        this.label1.Location = new System.Drawing.Point(3, 3);
        this.label1.Name = "label1";
        this.label1.Size = new System.Drawing.Size(26, 20);
        this.label1.Text = "Hue";
        // 
        // FormChooseColor
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.AutoScroll = true;
        this.ClientSize = new System.Drawing.Size(240, 268);
        this.Controls.Add(this.panelControls);
        this.Controls.Add(this.panelColors);
        this.KeyPreview = true;
        this.Menu = this.mainMenu1;
        this.MinimizeBox = false;
        this.Name = "FormChooseColor";
        this.Text = "Choose Color";
        this.Load += new System.EventHandler(this.FormChooseColor_Load);
        this.panelColors.ResumeLayout(false);
        this.panelControls.ResumeLayout(false);
        this.panelFrame.ResumeLayout(false);
        this.ResumeLayout(false);
    }
}
}
