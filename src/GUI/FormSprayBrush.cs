/*
 * Modal dialog for the spray brush's circle size and spray mode. The caller seeds it with Init,
 * shows it, and on OK reads the result through GetValue and GetMode. The mode list is a drop-down
 * list holding the three SprayBrushTool.Mode values as items, so typed text is impossible. Size
 * starts at 1 and has the default maximum of 100.
 */
namespace Paint.GUI
{
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// Properties of the spray brush: the size of the spray circle and the mode.
/// </summary>
public class FormSprayBrush : System.Windows.Forms.Form
{
    private System.Windows.Forms.MainMenu mainMenu1;
    private System.Windows.Forms.MenuItem menuItemOk;
    private System.Windows.Forms.MenuItem menuItemCancel;
    private System.Windows.Forms.Label labelSize;
    private System.Windows.Forms.NumericUpDown numericUpDownSize;
    private System.Windows.Forms.Label labelMode;
    private System.Windows.Forms.ComboBox comboBoxMode;

    public FormSprayBrush()
    {
        InitializeComponent();
    }

    public void Init( int circleSize, SprayBrushTool.Mode mode ) {
        // A size outside 1..100 throws ArgumentOutOfRangeException.
        numericUpDownSize.Value = circleSize;
        comboBoxMode.SelectedItem = mode;
    }

    public decimal GetValue() {
        return numericUpDownSize.Value;
    }

    public SprayBrushTool.Mode GetMode() {
        // A mode must be selected first, as Init does. The item is the boxed enum value added to
        // the list, so it unboxes directly.
        return (SprayBrushTool.Mode)comboBoxMode.SelectedItem;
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
        this.labelSize = new System.Windows.Forms.Label();
        this.numericUpDownSize = new System.Windows.Forms.NumericUpDown();
        this.labelMode = new System.Windows.Forms.Label();
        this.comboBoxMode = new System.Windows.Forms.ComboBox();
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
        // labelSize
        // 
        this.labelSize.Location = new System.Drawing.Point(3, 9);
        this.labelSize.Name = "labelSize";
        this.labelSize.Size = new System.Drawing.Size(80, 20);
        this.labelSize.Text = "Size";
        // 
        // numericUpDownSize
        // 
        this.numericUpDownSize.Location = new System.Drawing.Point(89, 7);
        this.numericUpDownSize.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
        this.numericUpDownSize.Name = "numericUpDownSize";
        this.numericUpDownSize.Size = new System.Drawing.Size(60, 22);
        this.numericUpDownSize.TabIndex = 0;
        // 
        // labelMode
        // 
        this.labelMode.Location = new System.Drawing.Point(3, 37);
        this.labelMode.Name = "labelMode";
        this.labelMode.Size = new System.Drawing.Size(80, 20);
        this.labelMode.Text = "Mode";
        // 
        // comboBoxMode
        // 
        this.comboBoxMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
        this.comboBoxMode.Items.Add(SprayBrushTool.Mode.Points);
        this.comboBoxMode.Items.Add(SprayBrushTool.Mode.Lines);
        this.comboBoxMode.Items.Add(SprayBrushTool.Mode.Grid);
        this.comboBoxMode.Location = new System.Drawing.Point(89, 35);
        this.comboBoxMode.Name = "comboBoxMode";
        this.comboBoxMode.Size = new System.Drawing.Size(100, 22);
        this.comboBoxMode.TabIndex = 1;
        // 
        // FormSprayBrush
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.ClientSize = new System.Drawing.Size(240, 268);
        this.Controls.Add(this.labelSize);
        this.Controls.Add(this.numericUpDownSize);
        this.Controls.Add(this.labelMode);
        this.Controls.Add(this.comboBoxMode);
        this.Menu = this.mainMenu1;
        this.MinimizeBox = false;
        this.Name = "FormSprayBrush";
        this.Text = "Spray Brush";
        this.ResumeLayout(false);
    }
}
}
