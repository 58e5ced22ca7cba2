/*
 * Modal about box showing the program title and the running assembly's version; its only menu
 * command, OK, closes it with DialogResult.OK.
 */
namespace Paint
{
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

/// <summary>
/// About box: the program's title and the assembly's version.
/// </summary>
public class FormAbout : System.Windows.Forms.Form
{
    private System.Windows.Forms.MainMenu mainMenu1;
    private System.Windows.Forms.MenuItem menuItemOk;
    private System.Windows.Forms.Label labelTitle;
    private System.Windows.Forms.Label labelVersion;

    public FormAbout()
    {
        InitializeComponent();
        labelVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
    }

    private void menuItemOk_Click(object sender, System.EventArgs e) {
        DialogResult = DialogResult.OK;
        Close();
    }

    private void InitializeComponent() {
        this.mainMenu1 = new System.Windows.Forms.MainMenu();
        this.menuItemOk = new System.Windows.Forms.MenuItem();
        this.labelTitle = new System.Windows.Forms.Label();
        this.labelVersion = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // mainMenu1
        // 
        this.mainMenu1.MenuItems.Add( this.menuItemOk );
        // 
        // menuItemOk
        // 
        this.menuItemOk.Text = "OK";
        this.menuItemOk.Click += new System.EventHandler( this.menuItemOk_Click );
        // 
        // labelTitle
        // 
        this.labelTitle.Font = new System.Drawing.Font("Tahoma", 14F, System.Drawing.FontStyle.Bold);
        this.labelTitle.Location = new System.Drawing.Point(3, 9);
        this.labelTitle.Name = "labelTitle";
        this.labelTitle.Size = new System.Drawing.Size(234, 28);
        this.labelTitle.Text = "Paint";
        // 
        // labelVersion
        // 
        this.labelVersion.Location = new System.Drawing.Point(3, 43);
        this.labelVersion.Name = "labelVersion";
        this.labelVersion.Size = new System.Drawing.Size(234, 20);
        // 
        // FormAbout
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        this.ClientSize = new System.Drawing.Size(240, 268);
        this.Controls.Add(this.labelTitle);
        this.Controls.Add(this.labelVersion);
        this.Menu = this.mainMenu1;
        this.MinimizeBox = false;
        this.Name = "FormAbout";
        this.Text = "About";
        this.ResumeLayout(false);
    }
}
}
