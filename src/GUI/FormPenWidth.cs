/*
 * Modal dialog for the line width shared by the brushes, eraser and shapes. Edit is the only entry
 * point: it builds the form, fills the spin box from the parameters, shows it and writes the value
 * back only on OK. The menu handlers just set DialogResult and close. Widths are at least 1, and
 * the spin box keeps NumericUpDown's default maximum of 100.
 */
namespace Paint.GUI
{
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Pen width dialog of the brushes, the eraser and the shapes.
/// </summary>
public class FormPenWidth : System.Windows.Forms.Form
{
    private System.Windows.Forms.MainMenu mainMenu1;
    private System.Windows.Forms.MenuItem menuItemOk;
    private System.Windows.Forms.MenuItem menuItemCancel;
    private System.Windows.Forms.Label labelWidth;
    private System.Windows.Forms.NumericUpDown numericUpDownWidth;

    public FormPenWidth()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Shows the dialog filled from parameters.LineWidth; only OK writes the width back.
    /// </summary>
    /// <returns>true = ok / false = cancel</returns>
    public static bool Edit( DrawParameters parameters ) {
        using ( FormPenWidth form = new FormPenWidth() ) {
            // The width must already lie in 1..100, or NumericUpDown throws
            // ArgumentOutOfRangeException before the dialog appears.
            form.numericUpDownWidth.Value = parameters.LineWidth;
            if ( form.ShowDialog() == DialogResult.OK ) {
                parameters.LineWidth = form.numericUpDownWidth.Value;
                return true;
            }
        }
        // Reached after Cancel or any other way of closing the form, and the parameters stay
        // unchanged.
        return false;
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
        this.labelWidth.Text = "Pen width";
        // 
        // numericUpDownWidth
        // 
        this.numericUpDownWidth.Location = new System.Drawing.Point(89, 7);
        this.numericUpDownWidth.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
        this.numericUpDownWidth.Name = "numericUpDownWidth";
        this.numericUpDownWidth.Size = new System.Drawing.Size(60, 22);
        this.numericUpDownWidth.TabIndex = 0;
        // 
        // FormPenWidth
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.ClientSize = new System.Drawing.Size(240, 268);
        this.Controls.Add(this.labelWidth);
        this.Controls.Add(this.numericUpDownWidth);
        this.Menu = this.mainMenu1;
        this.MinimizeBox = false;
        this.Name = "FormPenWidth";
        this.Text = "Pen Width";
        this.ResumeLayout(false);
    }
}
}
