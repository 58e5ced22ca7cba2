/*
 * Modal dialog that collects the width, height and background colour for a new painting. The
 * caller seeds the controls with Init, shows the dialog, and on OK reads the choice back through
 * the GetSelected methods. The background colour is kept only as the colour panel's BackColor, and
 * a nested colour dialog changes it. Both sizes are limited to 1..4096 by the spin boxes.
 */
namespace Paint
{
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Size and background colour of a new painting.
/// </summary>
public class FormNewPainting : System.Windows.Forms.Form
{
    private System.Windows.Forms.MainMenu mainMenu1;
    private System.Windows.Forms.MenuItem menuItemOk;
    private System.Windows.Forms.MenuItem menuItemCancel;
    private System.Windows.Forms.Label labelWidth;
    private System.Windows.Forms.NumericUpDown numericUpDownWidth;
    private System.Windows.Forms.Label labelHeight;
    private System.Windows.Forms.NumericUpDown numericUpDownHeight;
    private System.Windows.Forms.Label labelColor;
    private System.Windows.Forms.Panel panelColor;
    private System.Windows.Forms.Button buttonColor;

    public FormNewPainting()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Call this before showing the dialog. A width or height outside 1..4096 makes NumericUpDown
    /// throw ArgumentOutOfRangeException, so callers must pass sizes already in that range.
    /// </summary>
    public void Init( int width, int height, Color color ) {
        numericUpDownWidth.Value = width;
        numericUpDownHeight.Value = height;
        panelColor.BackColor = color;
    }

    public int GetSelectedWidth() {
        // The box shows no decimal places, so its Value is a whole number and the cast loses
        // nothing.
        return (int)numericUpDownWidth.Value;
    }

    public int GetSelectedHeight() {
        return (int)numericUpDownHeight.Value;
    }

    public Color GetSelectedColor() {
        return panelColor.BackColor;
    }

    private void buttonColor_Click(object sender, System.EventArgs e) {
        // The panel's current colour seeds the colour dialog, and only OK copies the new colour
        // back. After Cancel the panel keeps its previous colour, which is what GetSelectedColor
        // reports.
        using ( FormChooseColor dlg = new FormChooseColor() ) {
            dlg.Init( panelColor.BackColor );
            if ( dlg.ShowDialog() == DialogResult.OK ) {
                panelColor.BackColor = dlg.GetColor();
            }
        }
    }

    private void menuItemOk_Click(object sender, System.EventArgs e) {
        DialogResult = DialogResult.OK;
        Close();
    }

    private void menuItemCancel_Click(object sender, System.EventArgs e) {
        DialogResult = DialogResult.Cancel;
        Close();
    }

    private void InitializeComponent() {
        this.mainMenu1 = new System.Windows.Forms.MainMenu();
        this.menuItemOk = new System.Windows.Forms.MenuItem();
        this.menuItemCancel = new System.Windows.Forms.MenuItem();
        this.labelWidth = new System.Windows.Forms.Label();
        this.numericUpDownWidth = new System.Windows.Forms.NumericUpDown();
        this.labelHeight = new System.Windows.Forms.Label();
        this.numericUpDownHeight = new System.Windows.Forms.NumericUpDown();
        this.labelColor = new System.Windows.Forms.Label();
        this.panelColor = new System.Windows.Forms.Panel();
        this.buttonColor = new System.Windows.Forms.Button();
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
        // labelWidth
        // 
        this.labelWidth.Location = new System.Drawing.Point(3, 9);
        this.labelWidth.Name = "labelWidth";
        this.labelWidth.Size = new System.Drawing.Size(80, 20);
        this.labelWidth.Text = "Width";
        // 
        // numericUpDownWidth
        // 
        this.numericUpDownWidth.Location = new System.Drawing.Point(89, 7);
        this.numericUpDownWidth.Maximum = new decimal(new int[] {
            4096,
            0,
            0,
            0});
        this.numericUpDownWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
        this.numericUpDownWidth.Name = "numericUpDownWidth";
        this.numericUpDownWidth.Size = new System.Drawing.Size(60, 22);
        this.numericUpDownWidth.TabIndex = 0;
        // 
        // labelHeight
        // 
        this.labelHeight.Location = new System.Drawing.Point(3, 37);
        this.labelHeight.Name = "labelHeight";
        this.labelHeight.Size = new System.Drawing.Size(80, 20);
        this.labelHeight.Text = "Height";
        // 
        // numericUpDownHeight
        // 
        this.numericUpDownHeight.Location = new System.Drawing.Point(89, 35);
        this.numericUpDownHeight.Maximum = new decimal(new int[] {
            4096,
            0,
            0,
            0});
        this.numericUpDownHeight.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
        this.numericUpDownHeight.Name = "numericUpDownHeight";
        this.numericUpDownHeight.Size = new System.Drawing.Size(60, 22);
        this.numericUpDownHeight.TabIndex = 1;
        // 
        // labelColor
        // 
        this.labelColor.Location = new System.Drawing.Point(3, 65);
        this.labelColor.Name = "labelColor";
        this.labelColor.Size = new System.Drawing.Size(80, 20);
        this.labelColor.Text = "Background";
        // 
        // panelColor
        // 
        this.panelColor.Location = new System.Drawing.Point(89, 63);
        this.panelColor.Name = "panelColor";
        this.panelColor.Size = new System.Drawing.Size(22, 22);
        // 
        // buttonColor
        // 
        this.buttonColor.Location = new System.Drawing.Point(117, 63);
        this.buttonColor.Name = "buttonColor";
        this.buttonColor.Size = new System.Drawing.Size(72, 22);
        this.buttonColor.TabIndex = 2;
        this.buttonColor.Text = "Color...";
        this.buttonColor.Click += new System.EventHandler(this.buttonColor_Click);
        // 
        // FormNewPainting
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.ClientSize = new System.Drawing.Size(240, 268);
        this.Controls.Add(this.labelWidth);
        this.Controls.Add(this.numericUpDownWidth);
        this.Controls.Add(this.labelHeight);
        this.Controls.Add(this.numericUpDownHeight);
        this.Controls.Add(this.labelColor);
        this.Controls.Add(this.panelColor);
        this.Controls.Add(this.buttonColor);
        this.Menu = this.mainMenu1;
        this.MinimizeBox = false;
        this.Name = "FormNewPainting";
        this.Text = "New Painting";
        this.ResumeLayout(false);
    }
}
}
