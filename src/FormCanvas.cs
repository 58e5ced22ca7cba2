/*
 * Runs a single-window raster painting editor. A bitmap shown in a picture box is changed by a
 * drawing tool that can be swapped, driven by mouse events and a repeating timer, while menus and
 * a toolbar pick the tool, colour, line width and fill mode held in one shared parameters object.
 * A mouse press takes a snapshot for a one-level undo. Moves then either paint straight into the
 * bitmap or draw a preview on screen that is committed on release. Every replacement canvas goes
 * through SetImage, and two dirty flags keep the save prompt apart from a PNG auto-save that is
 * written on a timer, on deactivation and on closing.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Paint
{
    public class FormCanvas : Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MainMenu mainMenu;
        private System.Windows.Forms.MenuItem menuItemMenu;
        private System.Windows.Forms.MenuItem menuItemFile;
        private System.Windows.Forms.MenuItem menuItemFileNew;
        private System.Windows.Forms.MenuItem menuItemFileOpen;
        private System.Windows.Forms.MenuItem menuItemSave;
        private System.Windows.Forms.MenuItem menuItemSaveAs;
        private System.Windows.Forms.MenuItem menuItem9;
        private System.Windows.Forms.MenuItem menuItemAbout;
        private System.Windows.Forms.MenuItem menuItemTool;
        private System.Windows.Forms.MenuItem menuItemEraser;
        private System.Windows.Forms.MenuItem menuItemColorPicker;
        private System.Windows.Forms.MenuItem menuItem5;
        private System.Windows.Forms.MenuItem menuItemSolidBrush;
        private System.Windows.Forms.MenuItem menuItemPatternBrush;
        private System.Windows.Forms.MenuItem menuItemSprayBrush;
        private System.Windows.Forms.MenuItem menuItem6;
        private System.Windows.Forms.MenuItem menuItemLineShape;
        private System.Windows.Forms.MenuItem menuItemRectangleShape;
        private System.Windows.Forms.MenuItem menuItemEllipseShape;
        private System.Windows.Forms.MenuItem menuItemCircleShape;
        private System.Windows.Forms.MenuItem menuItemDraw;
        private System.Windows.Forms.MenuItem menuItemPenWidth;
        private System.Windows.Forms.MenuItem menuItemPenColor;
        private System.Windows.Forms.MenuItem menuItemFill;
        private System.Windows.Forms.MenuItem menuItemEdit;
        private System.Windows.Forms.MenuItem menuItemFillImage;
        private System.Windows.Forms.MenuItem menuItem7;
        private System.Windows.Forms.MenuItem menuItemEditUndo;
        private System.Windows.Forms.PictureBox pictureBoxCanvas;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ImageList imageListToolbar16x16;
        private System.Windows.Forms.ToolBar toolBar;
        private System.Windows.Forms.ToolBarButton toolBarButtonTool;
        private System.Windows.Forms.ContextMenu contextMenuDrawingTools;
        private System.Windows.Forms.MenuItem contextMenuItemEraser;
        private System.Windows.Forms.MenuItem contextMenuItemColorPicker;
        private System.Windows.Forms.MenuItem menuItem8;
        private System.Windows.Forms.MenuItem contextMenuItemSolidBrush;
        private System.Windows.Forms.MenuItem contextMenuItemPatternBrush;
        private System.Windows.Forms.MenuItem contextMenuItemSprayBrush;
        private System.Windows.Forms.MenuItem menuItem10;
        private System.Windows.Forms.MenuItem contextMenuItemLineShape;
        private System.Windows.Forms.MenuItem contextMenuItemRectangleShape;
        private System.Windows.Forms.MenuItem contextMenuItemEllipseShape;
        private System.Windows.Forms.MenuItem contextMenuItemCircleShape;
        private System.Windows.Forms.ToolBarButton toolBarButtonSeparator;
        private System.Windows.Forms.ToolBarButton toolBarButtonColorDialog;
        private System.Windows.Forms.ContextMenu contextMenuColors;
        private System.Windows.Forms.MenuItem menuItemColorWhite;
        private System.Windows.Forms.MenuItem menuItemColorLightGray;
        private System.Windows.Forms.MenuItem menuItemColorDarkGray;
        private System.Windows.Forms.MenuItem menuItemColorBlack;
        private System.Windows.Forms.MenuItem menuItem15;
        private System.Windows.Forms.MenuItem menuItemColorYellow;
        private System.Windows.Forms.MenuItem menuItemColorRed;
        private System.Windows.Forms.MenuItem menuItemColorMagenta;
        private System.Windows.Forms.MenuItem menuItemColorBlue;
        private System.Windows.Forms.MenuItem menuItemColorCyan;
        private System.Windows.Forms.MenuItem menuItemColorGreen;
        private System.Windows.Forms.ToolBarButton toolBarButtonDrawParameters;
        private System.Windows.Forms.ContextMenu contextMenuDrawingParameters;
        private System.Windows.Forms.ToolBarButton toolBarButtonDrawFilled;
        private System.Windows.Forms.Timer timerTool;
        private System.Windows.Forms.Timer timerAutosave;
        private System.Windows.Forms.Button buttonLoadAutoSave;
        private System.Windows.Forms.ImageList imageListToolbar32x32;

        /// <summary>
        /// Colour, line width and fill flag shared by all tools. One instance lives as long as the
        /// form and is passed to each Draw call and properties dialog, so these settings survive a
        /// change of tool.
        /// </summary>
        private Paint.DrawParameters m_parameters = new DrawParameters();
        /// <summary>
        /// Drives the save prompt in New and Open. Only a save, New or Open sets it back to false.
        /// </summary>
        private bool m_dirty;
        /// <summary>
        /// Set together with m_dirty, but AutoSave clears it on its own, so an unchanged picture is
        /// not rewritten while the save prompt still knows the work is unsaved.
        /// </summary>
        private bool m_dirtyAutoSave;
        /// <summary>
        /// Null or empty until the painting is saved or opened; FileSave treats that as a request
        /// for Save As.
        /// </summary>
        private string m_filename;
        /// <summary>
        /// Fixed path built in the constructor. Whether the file exists at load decides if the
        /// restore button is offered.
        /// </summary>
        private string m_filenameAutoSave;
        /// <summary>
        /// Colour used to clear new canvases. Only New changes it, and New hands it to EraserTool
        /// at the same time.
        /// </summary>
        private Color m_bkColor = Color.White;
        /// <summary>
        /// The canvas itself. The same object is the picture box's Image, so drawing through
        /// Graphics.FromImage(pictureBoxCanvas.Image) writes into it.
        /// </summary>
        private Bitmap m_bitmap;
        /// <summary>
        /// Single undo snapshot, null when there is nothing to undo. It is kept at the canvas size
        /// and reused between strokes.
        /// </summary>
        private Bitmap m_lastBitmap;
        private IDrawingTool m_tool = new SolidBrushTool();
        /// <summary>
        /// Last mouse point. Instant-draw tools advance it on every move so each Draw paints one
        /// segment; other tools leave it at the press point, which is the anchor of the shape.
        /// </summary>
        private int m_lastX;
        private int m_lastY;

        /// <summary>
        /// The values double as image indices in the toolbar image lists, so the tool button shows
        /// the icon of the active tool, and NONE (-1) shows no image. Moving an icon in the lists
        /// means changing its value here.
        /// </summary>
        private enum DrawingToolIndex
        {
            NONE = -1,
            ERASER = 0,
            SOLIDBRUSH = 1,
            PATTERNBRUSH = 2,
            LINESHAPE = 3,
            RECTANGLESHAPE = 4,
            ELLIPSESHAPE = 5,
            CIRCLESHAPE = 6,
            SPRAYBRUSH = 7,
            COLORPICKER = 10
        };

        protected override void Dispose(bool disposing)
        {
            if ((disposing) && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCanvas));
            this.mainMenu = new System.Windows.Forms.MainMenu();
            this.menuItemMenu = new System.Windows.Forms.MenuItem();
            this.menuItemFile = new System.Windows.Forms.MenuItem();
            this.menuItemFileNew = new System.Windows.Forms.MenuItem();
            this.menuItemFileOpen = new System.Windows.Forms.MenuItem();
            this.menuItemSave = new System.Windows.Forms.MenuItem();
            this.menuItemSaveAs = new System.Windows.Forms.MenuItem();
            this.menuItem9 = new System.Windows.Forms.MenuItem();
            this.menuItemAbout = new System.Windows.Forms.MenuItem();
            this.menuItemTool = new System.Windows.Forms.MenuItem();
            this.menuItemEraser = new System.Windows.Forms.MenuItem();
            this.menuItemColorPicker = new System.Windows.Forms.MenuItem();
            this.menuItem5 = new System.Windows.Forms.MenuItem();
            this.menuItemSolidBrush = new System.Windows.Forms.MenuItem();
            this.menuItemPatternBrush = new System.Windows.Forms.MenuItem();
            this.menuItemSprayBrush = new System.Windows.Forms.MenuItem();
            this.menuItem6 = new System.Windows.Forms.MenuItem();
            this.menuItemLineShape = new System.Windows.Forms.MenuItem();
            this.menuItemRectangleShape = new System.Windows.Forms.MenuItem();
            this.menuItemEllipseShape = new System.Windows.Forms.MenuItem();
            this.menuItemCircleShape = new System.Windows.Forms.MenuItem();
            this.menuItemDraw = new System.Windows.Forms.MenuItem();
            this.menuItemPenWidth = new System.Windows.Forms.MenuItem();
            this.menuItemPenColor = new System.Windows.Forms.MenuItem();
            this.menuItemFill = new System.Windows.Forms.MenuItem();
            this.menuItemEdit = new System.Windows.Forms.MenuItem();
            this.menuItemFillImage = new System.Windows.Forms.MenuItem();
            this.menuItem7 = new System.Windows.Forms.MenuItem();
            this.menuItemEditUndo = new System.Windows.Forms.MenuItem();
            this.pictureBoxCanvas = new System.Windows.Forms.PictureBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.imageListToolbar16x16 = new System.Windows.Forms.ImageList();
            this.toolBar = new System.Windows.Forms.ToolBar();
            this.toolBarButtonTool = new System.Windows.Forms.ToolBarButton();
            this.contextMenuDrawingTools = new System.Windows.Forms.ContextMenu();
            this.contextMenuItemEraser = new System.Windows.Forms.MenuItem();
            this.contextMenuItemColorPicker = new System.Windows.Forms.MenuItem();
            this.menuItem8 = new System.Windows.Forms.MenuItem();
            this.contextMenuItemSolidBrush = new System.Windows.Forms.MenuItem();
            this.contextMenuItemPatternBrush = new System.Windows.Forms.MenuItem();
            this.contextMenuItemSprayBrush = new System.Windows.Forms.MenuItem();
            this.menuItem10 = new System.Windows.Forms.MenuItem();
            this.contextMenuItemLineShape = new System.Windows.Forms.MenuItem();
            this.contextMenuItemRectangleShape = new System.Windows.Forms.MenuItem();
            this.contextMenuItemEllipseShape = new System.Windows.Forms.MenuItem();
            this.contextMenuItemCircleShape = new System.Windows.Forms.MenuItem();
            this.toolBarButtonSeparator = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonColorDialog = new System.Windows.Forms.ToolBarButton();
            this.contextMenuColors = new System.Windows.Forms.ContextMenu();
            this.menuItemColorWhite = new System.Windows.Forms.MenuItem();
            this.menuItemColorLightGray = new System.Windows.Forms.MenuItem();
            this.menuItemColorDarkGray = new System.Windows.Forms.MenuItem();
            this.menuItemColorBlack = new System.Windows.Forms.MenuItem();
            this.menuItem15 = new System.Windows.Forms.MenuItem();
            this.menuItemColorYellow = new System.Windows.Forms.MenuItem();
            this.menuItemColorRed = new System.Windows.Forms.MenuItem();
            this.menuItemColorMagenta = new System.Windows.Forms.MenuItem();
            this.menuItemColorBlue = new System.Windows.Forms.MenuItem();
            this.menuItemColorCyan = new System.Windows.Forms.MenuItem();
            this.menuItemColorGreen = new System.Windows.Forms.MenuItem();
            this.toolBarButtonDrawParameters = new System.Windows.Forms.ToolBarButton();
            this.contextMenuDrawingParameters = new System.Windows.Forms.ContextMenu();
            this.toolBarButtonDrawFilled = new System.Windows.Forms.ToolBarButton();
            this.timerTool = new System.Windows.Forms.Timer();
            this.timerAutosave = new System.Windows.Forms.Timer();
            this.buttonLoadAutoSave = new System.Windows.Forms.Button();
            this.imageListToolbar32x32 = new System.Windows.Forms.ImageList();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.MenuItems.Add(this.menuItemMenu);
            // 
            // menuItemMenu
            // 
            this.menuItemMenu.MenuItems.Add(this.menuItemFile);
            this.menuItemMenu.MenuItems.Add(this.menuItemTool);
            this.menuItemMenu.MenuItems.Add(this.menuItemDraw);
            this.menuItemMenu.MenuItems.Add(this.menuItemEdit);
            this.menuItemMenu.Text = "Menu";
            // 
            // menuItemFile
            // 
            this.menuItemFile.MenuItems.Add(this.menuItemFileNew);
            this.menuItemFile.MenuItems.Add(this.menuItemFileOpen);
            this.menuItemFile.MenuItems.Add(this.menuItemSave);
            this.menuItemFile.MenuItems.Add(this.menuItemSaveAs);
            this.menuItemFile.MenuItems.Add(this.menuItem9);
            this.menuItemFile.MenuItems.Add(this.menuItemAbout);
            this.menuItemFile.Text = "File";
            // 
            // menuItemFileNew
            // 
            this.menuItemFileNew.Text = "New...";
            this.menuItemFileNew.Click += new System.EventHandler(this.menuItemFileNew_Click);
            // 
            // menuItemFileOpen
            // 
            this.menuItemFileOpen.Text = "Open...";
            this.menuItemFileOpen.Click += new System.EventHandler(this.menuItemFileOpen_Click);
            // 
            // menuItemSave
            // 
            this.menuItemSave.Text = "Save";
            this.menuItemSave.Click += new System.EventHandler(this.menuItemSave_Click);
            // 
            // menuItemSaveAs
            // 
            this.menuItemSaveAs.Text = "Save as...";
            this.menuItemSaveAs.Click += new System.EventHandler(this.menuItemSaveAs_Click);
            // 
            // menuItem9
            // 
            this.menuItem9.Text = "-";
            // 
            // menuItemAbout
            // 
            this.menuItemAbout.Text = "About...";
            this.menuItemAbout.Click += new System.EventHandler(this.menuItemAbout_Click);
            // 
            // menuItemTool
            // 
            this.menuItemTool.MenuItems.Add(this.menuItemEraser);
            this.menuItemTool.MenuItems.Add(this.menuItemColorPicker);
            this.menuItemTool.MenuItems.Add(this.menuItem5);
            this.menuItemTool.MenuItems.Add(this.menuItemSolidBrush);
            this.menuItemTool.MenuItems.Add(this.menuItemPatternBrush);
            this.menuItemTool.MenuItems.Add(this.menuItemSprayBrush);
            this.menuItemTool.MenuItems.Add(this.menuItem6);
            this.menuItemTool.MenuItems.Add(this.menuItemLineShape);
            this.menuItemTool.MenuItems.Add(this.menuItemRectangleShape);
            this.menuItemTool.MenuItems.Add(this.menuItemEllipseShape);
            this.menuItemTool.MenuItems.Add(this.menuItemCircleShape);
            this.menuItemTool.Text = "Tool";
            // 
            // menuItemEraser
            // 
            this.menuItemEraser.Text = "Eraser";
            this.menuItemEraser.Click += new System.EventHandler(this.menuItemEraser_Click);
            // 
            // menuItemColorPicker
            // 
            this.menuItemColorPicker.Text = "Color Picker";
            this.menuItemColorPicker.Click += new System.EventHandler(this.menuItemColorPicker_Click);
            // 
            // menuItem5
            // 
            this.menuItem5.Text = "-";
            // 
            // menuItemSolidBrush
            // 
            this.menuItemSolidBrush.Text = "Solid brush";
            this.menuItemSolidBrush.Click += new System.EventHandler(this.menuItemSolidBrush_Click);
            // 
            // menuItemPatternBrush
            // 
            this.menuItemPatternBrush.Text = "Pattern brush";
            this.menuItemPatternBrush.Click += new System.EventHandler(this.menuItemPatternBrush_Click);
            // 
            // menuItemSprayBrush
            // 
            this.menuItemSprayBrush.Text = "Spray brush";
            this.menuItemSprayBrush.Click += new System.EventHandler(this.menuItemSprayBrush_Click);
            // 
            // menuItem6
            // 
            this.menuItem6.Text = "-";
            // 
            // menuItemLineShape
            // 
            this.menuItemLineShape.Text = "Line";
            this.menuItemLineShape.Click += new System.EventHandler(this.menuItemLineShape_Click);
            // 
            // menuItemRectangleShape
            // 
            this.menuItemRectangleShape.Text = "Rectangle";
            this.menuItemRectangleShape.Click += new System.EventHandler(this.menuItemRectangleShape_Click);
            // 
            // menuItemEllipseShape
            // 
            this.menuItemEllipseShape.Text = "Ellipse";
            this.menuItemEllipseShape.Click += new System.EventHandler(this.menuItemEllipseShape_Click);
            // 
            // menuItemCircleShape
            // 
            this.menuItemCircleShape.Text = "Circle";
            this.menuItemCircleShape.Click += new System.EventHandler(this.menuItemCircleShape_Click);
            // 
            // menuItemDraw
            // 
            this.menuItemDraw.MenuItems.Add(this.menuItemPenWidth);
            this.menuItemDraw.MenuItems.Add(this.menuItemPenColor);
            this.menuItemDraw.MenuItems.Add(this.menuItemFill);
            this.menuItemDraw.Text = "Draw";
            // 
            // menuItemPenWidth
            // 
            this.menuItemPenWidth.Text = "Pen width...";
            this.menuItemPenWidth.Click += new System.EventHandler(this.menuItemPenWidth_Click);
            // 
            // menuItemPenColor
            // 
            this.menuItemPenColor.Text = "Draw color...";
            this.menuItemPenColor.Click += new System.EventHandler(this.menuItemPenColor_Click);
            // 
            // menuItemFill
            // 
            this.menuItemFill.Text = "Fill";
            this.menuItemFill.Click += new System.EventHandler(this.menuItemFill_Click);
            // 
            // menuItemEdit
            // 
            this.menuItemEdit.MenuItems.Add(this.menuItemFillImage);
            this.menuItemEdit.MenuItems.Add(this.menuItem7);
            this.menuItemEdit.MenuItems.Add(this.menuItemEditUndo);
            this.menuItemEdit.Text = "Edit";
            // 
            // menuItemFillImage
            // 
            this.menuItemFillImage.Text = "Fill image...";
            this.menuItemFillImage.Click += new System.EventHandler(this.menuItemFillImage_Click);
            // 
            // menuItem7
            // 
            this.menuItem7.Text = "-";
            // 
            // menuItemEditUndo
            // 
            this.menuItemEditUndo.Text = "Undo";
            this.menuItemEditUndo.Click += new System.EventHandler(this.menuItemEditUndo_Click);
            // 
            // pictureBoxCanvas
            // 
            this.pictureBoxCanvas.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxCanvas.Name = "pictureBoxCanvas";
            this.pictureBoxCanvas.Size = new System.Drawing.Size(240, 268);
            this.pictureBoxCanvas.Visible = false;
            this.pictureBoxCanvas.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pictureBoxCanvas_MouseMove);
            this.pictureBoxCanvas.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBoxCanvas_MouseDown);
            this.pictureBoxCanvas.MouseUp += new System.Windows.Forms.MouseEventHandler(this.pictureBoxCanvas_MouseUp);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "PNG Files|*.png|All Files|*.*";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "PNG Files|*.png|All Files|*.*";
            // 
            // imageListToolbar16x16
            // 
            this.imageListToolbar16x16.Images.Clear();
            this.imageListToolbar16x16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
            this.imageListToolbar16x16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
            this.imageListToolbar16x16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource2"))));
            this.imageListToolbar16x16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource3"))));
            this.imageListToolbar16x16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource4"))));
            this.imageListToolbar16x16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource5"))));
            this.imageListToolbar16x16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource6"))));
            this.imageListToolbar16x16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource7"))));
            this.imageListToolbar16x16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource8"))));
            this.imageListToolbar16x16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource9"))));
            this.imageListToolbar16x16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource10"))));
            this.imageListToolbar16x16.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource11"))));
            // 
            // toolBar
            // 
            this.toolBar.Buttons.Add(this.toolBarButtonTool);
            this.toolBar.Buttons.Add(this.toolBarButtonSeparator);
            this.toolBar.Buttons.Add(this.toolBarButtonColorDialog);
            this.toolBar.Buttons.Add(this.toolBarButtonDrawParameters);
            this.toolBar.Buttons.Add(this.toolBarButtonDrawFilled);
            this.toolBar.ImageList = this.imageListToolbar16x16;
            this.toolBar.Name = "toolBar";
            this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.toolBar_ButtonClick);
            // 
            // toolBarButtonTool
            // 
            this.toolBarButtonTool.DropDownMenu = this.contextMenuDrawingTools;
            this.toolBarButtonTool.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.toolBarButtonTool.Tag = "tool";
            this.toolBarButtonTool.ToolTipText = "Drawing tool";
            // 
            // contextMenuDrawingTools
            // 
            this.contextMenuDrawingTools.MenuItems.Add(this.contextMenuItemEraser);
            this.contextMenuDrawingTools.MenuItems.Add(this.contextMenuItemColorPicker);
            this.contextMenuDrawingTools.MenuItems.Add(this.menuItem8);
            this.contextMenuDrawingTools.MenuItems.Add(this.contextMenuItemSolidBrush);
            this.contextMenuDrawingTools.MenuItems.Add(this.contextMenuItemPatternBrush);
            this.contextMenuDrawingTools.MenuItems.Add(this.contextMenuItemSprayBrush);
            this.contextMenuDrawingTools.MenuItems.Add(this.menuItem10);
            this.contextMenuDrawingTools.MenuItems.Add(this.contextMenuItemLineShape);
            this.contextMenuDrawingTools.MenuItems.Add(this.contextMenuItemRectangleShape);
            this.contextMenuDrawingTools.MenuItems.Add(this.contextMenuItemEllipseShape);
            this.contextMenuDrawingTools.MenuItems.Add(this.contextMenuItemCircleShape);
            // 
            // contextMenuItemEraser
            // 
            this.contextMenuItemEraser.Text = "Eraser";
            this.contextMenuItemEraser.Click += new System.EventHandler(this.menuItemEraser_Click);
            // 
            // contextMenuItemColorPicker
            // 
            this.contextMenuItemColorPicker.Text = "Color Picker";
            this.contextMenuItemColorPicker.Click += new System.EventHandler(this.menuItemColorPicker_Click);
            // 
            // menuItem8
            // 
            this.menuItem8.Text = "-";
            // 
            // contextMenuItemSolidBrush
            // 
            this.contextMenuItemSolidBrush.Text = "Solid brush";
            this.contextMenuItemSolidBrush.Click += new System.EventHandler(this.menuItemSolidBrush_Click);
            // 
            // contextMenuItemPatternBrush
            // 
            this.contextMenuItemPatternBrush.Text = "Pattern brush";
            this.contextMenuItemPatternBrush.Click += new System.EventHandler(this.menuItemPatternBrush_Click);
            // 
            // contextMenuItemSprayBrush
            // 
            this.contextMenuItemSprayBrush.Text = "Spray brush";
            this.contextMenuItemSprayBrush.Click += new System.EventHandler(this.menuItemSprayBrush_Click);
            // 
            // menuItem10
            // 
            this.menuItem10.Text = "-";
            // 
            // contextMenuItemLineShape
            // 
            this.contextMenuItemLineShape.Text = "Line";
            this.contextMenuItemLineShape.Click += new System.EventHandler(this.menuItemLineShape_Click);
            // 
            // contextMenuItemRectangleShape
            // 
            this.contextMenuItemRectangleShape.Text = "Rectangle";
            this.contextMenuItemRectangleShape.Click += new System.EventHandler(this.menuItemRectangleShape_Click);
            // 
            // contextMenuItemEllipseShape
            // 
            this.contextMenuItemEllipseShape.Text = "Ellipse";
            this.contextMenuItemEllipseShape.Click += new System.EventHandler(this.menuItemEllipseShape_Click);
            // 
            // contextMenuItemCircleShape
            // 
            this.contextMenuItemCircleShape.Text = "Circle";
            this.contextMenuItemCircleShape.Click += new System.EventHandler(this.menuItemCircleShape_Click);
            // 
            // toolBarButtonSeparator
            // 
            this.toolBarButtonSeparator.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            // 
            // toolBarButtonColorDialog
            // 
            this.toolBarButtonColorDialog.DropDownMenu = this.contextMenuColors;
            this.toolBarButtonColorDialog.ImageIndex = 11;
            this.toolBarButtonColorDialog.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.toolBarButtonColorDialog.ToolTipText = "Color";
            // 
            // contextMenuColors
            // 
            this.contextMenuColors.MenuItems.Add(this.menuItemColorWhite);
            this.contextMenuColors.MenuItems.Add(this.menuItemColorLightGray);
            this.contextMenuColors.MenuItems.Add(this.menuItemColorDarkGray);
            this.contextMenuColors.MenuItems.Add(this.menuItemColorBlack);
            this.contextMenuColors.MenuItems.Add(this.menuItem15);
            this.contextMenuColors.MenuItems.Add(this.menuItemColorYellow);
            this.contextMenuColors.MenuItems.Add(this.menuItemColorRed);
            this.contextMenuColors.MenuItems.Add(this.menuItemColorMagenta);
            this.contextMenuColors.MenuItems.Add(this.menuItemColorBlue);
            this.contextMenuColors.MenuItems.Add(this.menuItemColorCyan);
            this.contextMenuColors.MenuItems.Add(this.menuItemColorGreen);
            // 
            // menuItemColorWhite
            // 
            this.menuItemColorWhite.Text = "White";
            this.menuItemColorWhite.Click += new System.EventHandler(this.menuItemColorWhite_Click);
            // 
            // menuItemColorLightGray
            // 
            this.menuItemColorLightGray.Text = "Light Gray";
            this.menuItemColorLightGray.Click += new System.EventHandler(this.menuItemColorLightGray_Click);
            // 
            // menuItemColorDarkGray
            // 
            this.menuItemColorDarkGray.Text = "Dark Gray";
            this.menuItemColorDarkGray.Click += new System.EventHandler(this.menuItemColorDarkGray_Click);
            // 
            // menuItemColorBlack
            // 
            this.menuItemColorBlack.Text = "Black";
            this.menuItemColorBlack.Click += new System.EventHandler(this.menuItemColorBlack_Click);
            // 
            // menuItem15
            // 
            this.menuItem15.Text = "-";
            // 
            // menuItemColorYellow
            // 
            this.menuItemColorYellow.Text = "Yellow";
            this.menuItemColorYellow.Click += new System.EventHandler(this.menuItemColorYellow_Click);
            // 
            // menuItemColorRed
            // 
            this.menuItemColorRed.Text = "Red";
            this.menuItemColorRed.Click += new System.EventHandler(this.menuItemColorRed_Click);
            // 
            // menuItemColorMagenta
            // 
            this.menuItemColorMagenta.Text = "Magenta";
            this.menuItemColorMagenta.Click += new System.EventHandler(this.menuItemColorMagenta_Click);
            // 
            // menuItemColorBlue
            // 
            this.menuItemColorBlue.Text = "Blue";
            this.menuItemColorBlue.Click += new System.EventHandler(this.menuItemColorBlue_Click);
            // 
            // menuItemColorCyan
            // 
            this.menuItemColorCyan.Text = "Cyan";
            this.menuItemColorCyan.Click += new System.EventHandler(this.menuItemColorCyan_Click);
            // 
            // menuItemColorGreen
            // 
            this.menuItemColorGreen.Text = "Green";
            this.menuItemColorGreen.Click += new System.EventHandler(this.menuItemColorGreen_Click);
            // 
            // toolBarButtonDrawParameters
            // 
            this.toolBarButtonDrawParameters.DropDownMenu = this.contextMenuDrawingParameters;
            this.toolBarButtonDrawParameters.ImageIndex = 8;
            this.toolBarButtonDrawParameters.Style = System.Windows.Forms.ToolBarButtonStyle.DropDownButton;
            this.toolBarButtonDrawParameters.ToolTipText = "Draw parameters";
            // 
            // toolBarButtonDrawFilled
            // 
            this.toolBarButtonDrawFilled.ImageIndex = 9;
            this.toolBarButtonDrawFilled.Style = System.Windows.Forms.ToolBarButtonStyle.ToggleButton;
            this.toolBarButtonDrawFilled.ToolTipText = "Filled";
            // 
            // timerTool
            // 
            this.timerTool.Interval = 20;
            this.timerTool.Tick += new System.EventHandler(this.timerTool_Tick);
            // 
            // buttonLoadAutoSave
            // 
            this.buttonLoadAutoSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonLoadAutoSave.Location = new System.Drawing.Point(3, 245);
            this.buttonLoadAutoSave.Name = "buttonLoadAutoSave";
            this.buttonLoadAutoSave.Size = new System.Drawing.Size(234, 20);
            this.buttonLoadAutoSave.TabIndex = 2;
            this.buttonLoadAutoSave.Text = "Load Auto-Save File";
            this.buttonLoadAutoSave.Click += new System.EventHandler(this.buttonLoadAutoSave_Click);
            // 
            // timerAutosave
            // 
            this.timerAutosave.Enabled = true;
            this.timerAutosave.Interval = 60000;
            this.timerAutosave.Tick += new System.EventHandler(this.timerAutosave_Tick);
            // 
            // imageListToolbar32x32
            // 
            this.imageListToolbar32x32.ImageSize = new System.Drawing.Size(32, 32);
            this.imageListToolbar32x32.Images.Clear();
            this.imageListToolbar32x32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource12"))));
            this.imageListToolbar32x32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource13"))));
            this.imageListToolbar32x32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource14"))));
            this.imageListToolbar32x32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource15"))));
            this.imageListToolbar32x32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource16"))));
            this.imageListToolbar32x32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource17"))));
            this.imageListToolbar32x32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource18"))));
            this.imageListToolbar32x32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource19"))));
            this.imageListToolbar32x32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource20"))));
            this.imageListToolbar32x32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource21"))));
            this.imageListToolbar32x32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource22"))));
            this.imageListToolbar32x32.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource23"))));
            // 
            // FormCanvas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Info;
            this.ClientSize = new System.Drawing.Size(240, 268);
            this.Controls.Add(this.buttonLoadAutoSave);
            this.Controls.Add(this.toolBar);
            this.Controls.Add(this.pictureBoxCanvas);
            this.ForeColor = System.Drawing.SystemColors.GrayText;
            this.KeyPreview = true;
            this.Menu = this.mainMenu;
            this.Name = "FormCanvas";
            this.Text = "Paint";
            this.Deactivate += new System.EventHandler(this.FormCanvas_Deactivate);
            this.Load += new System.EventHandler(this.FormCanvas_Load);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.FormCanvas_MouseUp);
            this.Closed += new System.EventHandler(this.FormCanvas_Closed);
            this.Activated += new System.EventHandler(this.FormCanvas_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormCanvas_Closing);
            this.Resize += new System.EventHandler(this.FormCanvas_Resize);
            this.ResumeLayout(false);
        }

        public FormCanvas()
        {
            InitializeComponent();

            // With AutoScaleMode.Dpi the current dimensions report the screen DPI. At 192, twice
            // the 96 the form was laid out for, the 32x32 list replaces the 16x16 one; both hold
            // twelve icons, so every ImageIndex in use stays in range.
            if (this.CurrentAutoScaleDimensions.Height == 192)
            {
                toolBar.ImageList = imageListToolbar32x32;
            }

            // CreateDirectory does nothing when the folder already exists, so this can run on
            // every start before the auto-save path is built.
            string folder = Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Lanravio\\Paint");
            Directory.CreateDirectory(folder);
            m_filenameAutoSave = Path.Combine(folder, "AutoSave.png");

            // Brings menus and toolbar in line with the default solid brush before the form is
            // shown.
            CheckMenuItems();

            // The toolbar colour swatch follows colour changes reported by the parameters object.
            m_parameters.ColorChanged += new EventHandler<DrawParameters.ColorChangedEventArgs>(Parameters_ColorChanged);
        }

        private void Parameters_ColorChanged(object sender, DrawParameters.ColorChangedEventArgs e)
        {
            SetToolbarButtonColor( e.Color );
        }

        private void FormCanvas_Load(object sender, EventArgs e)
        {
            // The picture box starts hidden behind the restore button. Without an auto-save file
            // the canvas is shown at once; otherwise it stays hidden until the button is clicked
            // or the form gets a mouse-up.
            if (!File.Exists(m_filenameAutoSave))
            {
                HideLoadAutoSave();
            }

            // The first canvas matches the client area, for example 240x268 at design size, and is
            // cleared to the background colour.
            SetImage(new Bitmap(ClientSize.Width, ClientSize.Height));

            using (Graphics g = Graphics.FromImage(pictureBoxCanvas.Image))
            {
                g.Clear(m_bkColor);
            }
        }

        private void pictureBoxCanvas_MouseDown(object sender, MouseEventArgs e)
        {
            if (null == m_tool)
                return;

            // The snapshot is taken before any pixel changes, so Undo returns to the state just
            // before this stroke. Tools that report no undo leave the earlier snapshot as it was.
            if (m_tool.CanUndo())
            {
                SaveUndoInformation();
            }

            // Capture keeps move and up events coming to the picture box when the pointer leaves
            // it mid-stroke, so the release still reaches MouseUp and stops the timer.
            pictureBoxCanvas.Capture = true;
            m_lastX = e.X;
            m_lastY = e.Y;

            // While enabled, the timer repeats Draw every 20 ms at the last point until MouseUp
            // turns it off.
            if ( m_tool.NeedsTimer() )
            {
                timerTool.Enabled = true;
            }
        }

        private void pictureBoxCanvas_MouseMove(object sender, MouseEventArgs e)
        {
            // Only drags matter: moves with no button pressed return at once.
            if (e.Button == MouseButtons.None)
                return;
            if (null == m_tool)
                return;

            // Instant tools paint from the last point to the pointer into the bitmap and then move
            // the last point on. For example, a press at (5,5) followed by moves to (10,10) and
            // (12,15) paints (5,5)-(10,10) and then (10,10)-(12,15).
            if (m_tool.IsInstantDraw())
            {
                using (Graphics g = Graphics.FromImage(pictureBoxCanvas.Image))
                {
                    m_tool.Draw(g, m_parameters, m_lastX, m_lastY, e.X, e.Y);

                    m_lastX = e.X;
                    m_lastY = e.Y;

                    this.pictureBoxCanvas.Refresh();

                    if (m_tool.CanUndo())
                    {
                        this.SetDirty(true);
                    }
                }
            }
            else
            {
                // Other tools draw a preview on the screen only. The bitmap is blitted first to
                // wipe the previous preview, then the shape from the anchor to the pointer is
                // drawn on top, leaving the bitmap untouched until release.
                using (Graphics g = pictureBoxCanvas.CreateGraphics())
                {
                    g.DrawImage(pictureBoxCanvas.Image, 0, 0);
                    m_tool.Draw(g, m_parameters, m_lastX, m_lastY, e.X, e.Y);
                }
            }
        }

        private void pictureBoxCanvas_MouseUp(object sender, MouseEventArgs e)
        {
            // Timer and capture are released before the null check, so a null tool cannot leave
            // them running.
            timerTool.Enabled = false;
            pictureBoxCanvas.Capture = false;

            if (null == m_tool)
                return;

            // Non-instant tools commit the shape from the anchor to the release point into the
            // bitmap. Instant tools already drew during the moves.
            if (!m_tool.IsInstantDraw())
            {
                using (Graphics g = Graphics.FromImage(pictureBoxCanvas.Image))
                {
                    m_tool.Draw(g, m_parameters, m_lastX, m_lastY, e.X, e.Y);

                    if (m_tool.CanUndo())
                    {
                        this.SetDirty(true);
                    }
                }
            }
        }

        /// <summary>
        /// Repeats the tool with start and end both at the last point while the button is held, so
        /// a tool can keep painting while the pointer stands still.
        /// </summary>
        private void timerTool_Tick(object sender, EventArgs e)
        {
            if (null == m_tool)
                return;

            if (m_tool.NeedsTimer())
            {
                if (m_tool.IsInstantDraw())
                {
                    using (Graphics g = Graphics.FromImage(pictureBoxCanvas.Image))
                    {
                        m_tool.Draw(g, m_parameters, m_lastX, m_lastY, m_lastX, m_lastY);

                        this.pictureBoxCanvas.Refresh();
                        // Unlike the mouse handlers, this branch marks the picture dirty without
                        // asking CanUndo.
                        this.SetDirty(true);
                    }
                }
                else
                {
                    using (Graphics g = pictureBoxCanvas.CreateGraphics())
                    {
                        g.DrawImage(pictureBoxCanvas.Image, 0, 0);
                        m_tool.Draw(g, m_parameters, m_lastX, m_lastY, m_lastX, m_lastY);
                    }
                }
            }
        }

        /// <summary>
        /// Main-menu and drop-down tool entries share these handlers. Each selection creates a
        /// fresh tool instance and passes it through SetDrawingTool.
        /// </summary>
        private void menuItemLineShape_Click(object sender, EventArgs e)
        {
            this.SetDrawingTool(new LineShapeTool());
        }

        private void menuItemRectangleShape_Click(object sender, EventArgs e)
        {
            this.SetDrawingTool(new RectangleShapeTool());
        }

        private void menuItemEllipseShape_Click(object sender, EventArgs e)
        {
            this.SetDrawingTool(new EllipseShapeTool());
        }

        private void menuItemCircleShape_Click(object sender, EventArgs e)
        {
            this.SetDrawingTool(new CircleShapeTool());
        }

        private void menuItemPatternBrush_Click(object sender, EventArgs e)
        {
            // The pattern brush entry maps to StrangeBrushTool; CheckMenuItems and the toolbar
            // cycle use the same pairing.
            this.SetDrawingTool(new StrangeBrushTool());
        }

        private void menuItemEraser_Click(object sender, EventArgs e)
        {
            this.SetDrawingTool(new EraserTool());
        }

        private void menuItemSolidBrush_Click(object sender, EventArgs e)
        {
            this.SetDrawingTool(new SolidBrushTool());
        }

        private void menuItemSprayBrush_Click(object sender, EventArgs e)
        {
            this.SetDrawingTool(new SprayBrushTool());
        }


        private void menuItemColorPicker_Click(object sender, EventArgs e)
        {
            this.SetDrawingTool(new ColorPicker());
        }


        /// <summary>
        /// Only tools that accept a colour open the dialog. It starts from the current colour, and
        /// a cancel leaves the parameters unchanged.
        /// </summary>
        private void ShowColorDialog()
        {
            if ( m_tool != null && m_tool.CanSetColor() )
            {
                using (FormChooseColor dlg = new FormChooseColor())
                {
                    dlg.Init(m_parameters.Color);
                    if (dlg.ShowDialog() == DialogResult.OK)
                    {
                        m_parameters.Color = dlg.GetColor();
                    }
                }
            }
        }

        private void SetToolbarButtonColor(Color c)
        {
            // ImageList images cannot be edited in place. The color swatch is redrawn onto a copy,
            // the old entry is removed, and the copy is appended. The button's index is detached
            // first and reassigned afterwards. This only works while the color button's image is
            // the last entry in the list, as ImageIndex 11 is among twelve images. If the swatch
            // were not last, the appended copy would land at the end and the button would show a
            // different icon. The list keeps its own copy, so both bitmaps here are disposed.
            int index = toolBarButtonColorDialog.ImageIndex;
            toolBarButtonColorDialog.ImageIndex = -1;
            Image im = toolBar.ImageList.Images[index];
            Bitmap bm = new Bitmap(im);
            using( Graphics g = Graphics.FromImage(bm) )
            {
                g.Clear(Color.Black);
                using (Brush brush = new SolidBrush(c))
                {
                    // Clearing to black and then filling inset by one pixel leaves a one-pixel
                    // black frame; for example, a 16x16 icon gets a 14x14 swatch at (1,1).
                    g.FillRectangle(brush, 1, 1, im.Width - 2, im.Height - 2);
                }
            }
            toolBar.ImageList.Images.RemoveAt(index);
            toolBar.ImageList.Images.Add(bm);
            im.Dispose();
            bm.Dispose();
            toolBarButtonColorDialog.ImageIndex = index;
        }


        private void menuItemPenColor_Click(object sender, EventArgs e)
        {
            ShowColorDialog();
        }

        private void menuItemFill_Click(object sender, EventArgs e)
        {
            // Toggles the fill flag shared by all tools. CheckMenuItems then updates both the menu
            // check and the pushed state of the toolbar toggle.
            m_parameters.Filled = !m_parameters.Filled;
            CheckMenuItems();
        }

        private void menuItemFileNew_Click(object sender, EventArgs e)
        {
            FileNew();
        }

        private void menuItemFileOpen_Click(object sender, EventArgs e)
        {
            FileOpen();
        }

        private void menuItemSave_Click(object sender, EventArgs e)
        {
            FileSave();
        }

        private void menuItemSaveAs_Click(object sender, EventArgs e)
        {
            FileSaveAs();
        }

        /// <summary>
        /// Returns whether the caller may discard the current painting. No gives true and Cancel
        /// false; Yes gives the result of FileSave, which is false when the Save As dialog is
        /// dismissed, and any other result also gives false.
        /// </summary>
        private bool SaveDirty()
        {
            DialogResult r = MessageBox.Show("Save current painting?", "Question", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            switch (r)
            {
                case DialogResult.Cancel:
                    return false;
                case DialogResult.No:
                    return true;
                case DialogResult.Yes:
                    return FileSave();
            }
            return false;
        }

        private bool FileNew()
        {
            if (m_dirty)
            {
                if (!SaveDirty())
                {
                    return false;
                }
            }

            FormNewPainting dlg = new FormNewPainting();
            // The dialog opens with the current size and background colour as defaults.
            dlg.Init(m_bitmap.Width, m_bitmap.Height, m_bkColor);
            if (DialogResult.OK == dlg.ShowDialog())
            {
                m_bkColor = dlg.GetSelectedColor();
                // The eraser paints with a static background colour, so it is updated here
                // together with the canvas it has to match.
                EraserTool.BkColor = m_bkColor;
                SetImage(new Bitmap(dlg.GetSelectedWidth(), dlg.GetSelectedHeight()));
                using (Graphics g = Graphics.FromImage(pictureBoxCanvas.Image))
                {
                    g.Clear(m_bkColor);
                }
                SetDirty(false);
                DeleteAutoSave();
                // The new painting has no file, so clearing the name sends the next Save to Save
                // As.
                m_filename = null;
                return true;
            }
            return false;
        }

        private bool FileOpen()
        {
            if (m_dirty)
            {
                if (!SaveDirty())
                {
                    return false;
                }
            }

            if (DialogResult.OK == openFileDialog.ShowDialog())
            {
                // The copy releases the file handle, so the same path can later be overwritten by
                // FileSave. A file that is no image leaves the picture and its file name as they were.
                try
                {
                    using (Bitmap loaded = new Bitmap(openFileDialog.FileName))
                    {
                        SetImage(new Bitmap(loaded));
                    }
                }
                catch (ArgumentException)
                {
                    MessageBox.Show("The file is not an image.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return false;
                }
                m_filename = openFileDialog.FileName;
                SetDirty(false);
                DeleteAutoSave();
                return true;
            }
            return false;
        }

        /// <summary>
        /// FileSaveAs sets the name and calls back here, so the mutual call ends after one round. A
        /// dismissed dialog returns false and leaves the dirty flag set.
        /// </summary>
        private bool FileSave()
        {
            if (string.IsNullOrEmpty(m_filename))
            {
                return this.FileSaveAs();
            }
            // The format is PNG whatever extension the name carries.
            m_bitmap.Save(m_filename, ImageFormat.Png);
            SetDirty(false);
            DeleteAutoSave();

            return true;
        }

        /// <summary>
        /// Returns false when the dialog is dismissed, leaving the earlier name in place.
        /// </summary>
        private bool FileSaveAs()
        {
            if (DialogResult.OK == saveFileDialog.ShowDialog())
            {
                m_filename = saveFileDialog.FileName;
                return this.FileSave();
            }
            return false;
        }

        /// <summary>
        /// The menu entry is enabled only for tools that report CanSetProperties; the tool's dialog
        /// edits the shared parameters.
        /// </summary>
        private void menuItemPenWidth_Click(object sender, EventArgs e)
        {
            if (m_tool != null)
            {
                m_tool.ShowPropertiesDialog(m_parameters);
            }
        }

        /// <summary>
        /// Every new canvas is routed through here so the colour picker samples the current bitmap.
        /// The old canvas and the undo snapshot are disposed; the snapshot would have the old size.
        /// </summary>
        private void SetImage(Bitmap bitmap)
        {
            // The old bitmap is disposed only after the picture box holds the new one, so the box
            // never points at a disposed image.
            Bitmap old = m_bitmap;
            m_bitmap = bitmap;
            pictureBoxCanvas.Image = m_bitmap;
            // Sizing the picture box to the bitmap lets the scrolling form reach the whole canvas,
            // and keeps mouse coordinates equal to pixel coordinates.
            pictureBoxCanvas.Width = m_bitmap.Width;
            pictureBoxCanvas.Height = m_bitmap.Height;
            ColorPicker.Bmp = m_bitmap;
            if (m_lastBitmap != null)
            {
                m_lastBitmap.Dispose();
                m_lastBitmap = null;
            }
            if (old != null)
            {
                old.Dispose();
            }
            CheckUndoMenuItem();
        }

        /// <summary>
        /// Syncs menus, toolbar and the parameters drop-down with m_tool and m_parameters. It must
        /// run after any change of tool or fill flag.
        /// </summary>
        private void CheckMenuItems()
        {
            // Each line sets a main-menu item and its drop-down twin together, so both menus show
            // the same check.
            this.contextMenuItemPatternBrush.Checked = menuItemPatternBrush.Checked = m_tool is StrangeBrushTool;
            this.contextMenuItemSolidBrush.Checked = menuItemSolidBrush.Checked = m_tool is SolidBrushTool;

            this.contextMenuItemCircleShape.Checked = menuItemCircleShape.Checked = m_tool is CircleShapeTool;
            this.contextMenuItemEllipseShape.Checked = menuItemEllipseShape.Checked = m_tool is EllipseShapeTool;
            this.contextMenuItemLineShape.Checked = menuItemLineShape.Checked = m_tool is LineShapeTool;
            this.contextMenuItemRectangleShape.Checked = menuItemRectangleShape.Checked = m_tool is RectangleShapeTool;

            this.contextMenuItemEraser.Checked = menuItemEraser.Checked = m_tool is EraserTool;
            this.contextMenuItemColorPicker.Checked = menuItemColorPicker.Checked = m_tool is ColorPicker;
            this.contextMenuItemSprayBrush.Checked = menuItemSprayBrush.Checked = m_tool is SprayBrushTool;

            // The eraser test stands apart from the else-if chain; the chain replaces its result
            // only when one of its own types matches.
            DrawingToolIndex toolIndex = DrawingToolIndex.NONE;
            if (m_tool is EraserTool)
            {
                toolIndex = DrawingToolIndex.ERASER;
            }

            if (m_tool is ColorPicker)
            {
                toolIndex = DrawingToolIndex.COLORPICKER;
            }
            else if (m_tool is SolidBrushTool)
            {
                toolIndex = DrawingToolIndex.SOLIDBRUSH;
            }
            else if (m_tool is StrangeBrushTool)
            {
                toolIndex = DrawingToolIndex.PATTERNBRUSH;
            }
            else if (m_tool is LineShapeTool)
            {
                toolIndex = DrawingToolIndex.LINESHAPE;
            }
            else if (m_tool is RectangleShapeTool)
            {
                toolIndex = DrawingToolIndex.RECTANGLESHAPE;
            }
            else if (m_tool is EllipseShapeTool)
            {
                toolIndex = DrawingToolIndex.ELLIPSESHAPE;
            }
            else if (m_tool is CircleShapeTool)
            {
                toolIndex = DrawingToolIndex.CIRCLESHAPE;
            }
            else if (m_tool is SprayBrushTool)
            {
                toolIndex = DrawingToolIndex.SPRAYBRUSH;
            }

            // The enum value is the image index, so NONE leaves the button without an icon.
            this.toolBarButtonTool.ImageIndex = (int)toolIndex;


            // A null tool disables the fill, colour and properties controls.
            toolBarButtonDrawFilled.Enabled = menuItemFill.Enabled = (m_tool != null) && (m_tool.CanFill()) ;

            this.toolBarButtonColorDialog.Enabled = menuItemPenColor.Enabled = (m_tool != null) && (m_tool.CanSetColor());

            this.toolBarButtonDrawParameters.Enabled = menuItemPenWidth.Enabled = (m_tool != null) && (m_tool.CanSetProperties());
            
            this.toolBarButtonDrawFilled.Pushed = menuItemFill.Checked = m_parameters.Filled;

            // set new context menu
            //
            if (m_tool != null && m_tool.HasContextMenu())
            {
                // The tool may fill the parameters drop-down with its own entries; otherwise the
                // form rebuilds its pen-width list there.
                this.m_tool.SetContextMenu(this.toolBarButtonDrawParameters.DropDownMenu);
            }
            else
            {
                this.SetContextMenu(this.toolBarButtonDrawParameters.DropDownMenu);
            }
        }

        /// <summary>
        /// Handles clicks on a button body; the arrows of drop-down buttons open their menus
        /// instead.
        /// </summary>
        private void toolBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            if (e.Button == toolBarButtonTool)
            {
                // The tool button cycles SolidBrushTool, StrangeBrushTool, SprayBrushTool,
                // EraserTool and back to SolidBrushTool. Any other tool, shapes and the colour
                // picker included, jumps to the solid brush.
                if (m_tool is SolidBrushTool)
                {
                    this.SetDrawingTool(new StrangeBrushTool());
                }
                else if (m_tool is StrangeBrushTool)
                {
                    this.SetDrawingTool(new SprayBrushTool());
                }
                else if (m_tool is SprayBrushTool)
                {
                    this.SetDrawingTool(new EraserTool());
                }
                else if (m_tool is EraserTool)
                {
                    this.SetDrawingTool(new SolidBrushTool());
                }
                else
                {
                    this.SetDrawingTool(new SolidBrushTool());
                }

            }
            else if (e.Button == toolBarButtonColorDialog)
            {
                this.ShowColorDialog();
            }
            else if (e.Button == toolBarButtonDrawParameters)
            {
                if (m_tool != null && m_tool.CanSetProperties())
                {
                    m_tool.ShowPropertiesDialog(m_parameters);
                }
            }
            else if (e.Button == toolBarButtonDrawFilled)
            {
                m_parameters.Filled = !m_parameters.Filled;
                this.CheckMenuItems();
            }
        }

        private void SetDrawingTool( IDrawingTool newTool )
        {
            // Every change of tool passes here, so menus, icons and the drop-down follow the new
            // tool.
            m_tool = newTool;
            CheckMenuItems();
        }

        private void SaveUndoInformation()
        {
            // Creates the snapshot at the canvas size on first use. Later calls overwrite it, so
            // only the state before the latest change can be restored.
            if (m_lastBitmap == null)
            {
                m_lastBitmap = new Bitmap(m_bitmap.Width, m_bitmap.Height);
            }

            using (Graphics g = Graphics.FromImage(m_lastBitmap))
            {
                g.DrawImage(m_bitmap, 0, 0);
            }

            CheckUndoMenuItem();
        }

        private void Undo()
        {
            if (m_lastBitmap != null)
            {
                // Paints the snapshot back into the current bitmap instead of swapping bitmaps, so
                // the picture box and colour picker keep their references. SetImage's disposal of
                // the snapshot keeps both bitmaps the same size.
                using (Graphics g = Graphics.FromImage(m_bitmap))
                {
                    g.DrawImage(m_lastBitmap, 0, 0);
                }
                this.pictureBoxCanvas.Refresh();
                // Dropping the snapshot makes undo one level deep: a second Undo does nothing and
                // the menu entry turns disabled.
                m_lastBitmap = null;
            }
            CheckUndoMenuItem();
        }

        private void CheckUndoMenuItem()
        {
            this.menuItemEditUndo.Enabled = m_lastBitmap != null;
        }

        private void menuItemEditUndo_Click(object sender, EventArgs e)
        {
            Undo();
        }

        private void menuItemFillImage_Click(object sender, EventArgs e)
        {
            // Clears the whole canvas to the chosen colour. m_bkColor and the eraser colour stay
            // as they were.
            using (FormChooseColor dlg = new FormChooseColor())
            {
                dlg.Init(m_parameters.Color);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The fill can be undone and marks the picture dirty like every other change.
                    SaveUndoInformation();
                    SetDirty(true);
                    using (Graphics g = Graphics.FromImage(pictureBoxCanvas.Image))
                    {
                        g.Clear(dlg.GetColor());
                    }
                    this.pictureBoxCanvas.Refresh();
                }
            }
        }

        private void FormCanvas_Activated(object sender, EventArgs e)
        {
        }

        private void FormCanvas_Deactivate(object sender, EventArgs e)
        {
            // Switching away writes the auto-save if anything changed since the last write.
            AutoSave();
        }

        private void FormCanvas_Resize(object sender, EventArgs e)
        {
        }

        private void timerOrientation_Tick(object sender, EventArgs e)
        {

        }

        private void timerAutosave_Tick(object sender, EventArgs e)
        {
            AutoSave();
        }

        private void SetDirty(bool dirty)
        {
            // Both flags move together here; only AutoSave clears the auto-save flag by itself.
            this.m_dirty = dirty;
            this.m_dirtyAutoSave = dirty;
        }

        private void AutoSave()
        {
            // Writes only when the canvas changed since the last write, so the 60-second timer,
            // deactivation and closing do not rewrite an unchanged file.
            if (m_dirtyAutoSave)
            {
                m_bitmap.Save(m_filenameAutoSave, System.Drawing.Imaging.ImageFormat.Png);
                m_dirtyAutoSave = false;
            }
        }

        private void DeleteAutoSave()
        {
            // Runs after New, Open and Save, so a file left at the next start holds changes made
            // since the last of these.
            if (File.Exists(m_filenameAutoSave))
            {
                File.Delete(m_filenameAutoSave);
            }
        }

        private void FormCanvas_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Closing writes any pending auto-save instead of prompting, so unsaved work waits for
            // the restore button at the next start.
            AutoSave();
        }

        private void FormCanvas_Closed(object sender, EventArgs e)
        {
        }

        private void FormCanvas_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // A mouse-up on the form while the restore button is shown dismisses the offer and
            // reveals the canvas, so the offer lasts only until the first click elsewhere.
            HideLoadAutoSave();
        }

        private void HideLoadAutoSave()
        {
            // Acts once: after the canvas is visible, later calls do nothing.
            if (!pictureBoxCanvas.Visible)
            {
                buttonLoadAutoSave.Enabled = false;
                buttonLoadAutoSave.Visible = false;
                pictureBoxCanvas.Visible = true;
            }
        }

        private void buttonLoadAutoSave_Click(object sender, EventArgs e)
        {
            // Copying into a new bitmap releases the auto-save file, so the next AutoSave can
            // overwrite it.
            using (Bitmap loaded = new Bitmap(m_filenameAutoSave))
            {
                SetImage(new Bitmap(loaded));
            }
            // The restored picture is saved nowhere else, so New and Open ask to save it first.
            SetDirty(true);
            HideLoadAutoSave();
        }

        private void menuItemAbout_Click(object sender, EventArgs e)
        {
            FormAbout about = new FormAbout();
            about.ShowDialog();
        }

        private void menuItemColorWhite_Click(object sender, EventArgs e)
        {
            // Each colour entry assigns the parameters colour directly, and the swatch follows
            // through the ColorChanged subscription.
            m_parameters.Color = System.Drawing.Color.White;
        }

        private void menuItemColorLightGray_Click(object sender, EventArgs e)
        {
            m_parameters.Color = System.Drawing.Color.LightGray;
        }

        private void menuItemColorDarkGray_Click(object sender, EventArgs e)
        {
            m_parameters.Color = System.Drawing.Color.DarkGray;
        }

        private void menuItemColorBlack_Click(object sender, EventArgs e)
        {
            m_parameters.Color = System.Drawing.Color.Black;
        }

        private void menuItemColorRed_Click(object sender, EventArgs e)
        {
            m_parameters.Color = System.Drawing.Color.Red;
        }

        private void menuItemColorGreen_Click(object sender, EventArgs e)
        {
            m_parameters.Color = System.Drawing.Color.Green;
        }

        private void menuItemColorBlue_Click(object sender, EventArgs e)
        {
            m_parameters.Color = System.Drawing.Color.Blue;
        }

        private void menuItemColorYellow_Click(object sender, EventArgs e)
        {
            m_parameters.Color = System.Drawing.Color.Yellow;
        }

        private void menuItemColorMagenta_Click(object sender, EventArgs e)
        {
            m_parameters.Color = System.Drawing.Color.Magenta;
        }

        private void menuItemColorCyan_Click(object sender, EventArgs e)
        {
            m_parameters.Color = System.Drawing.Color.Cyan;
        }

        private void SetContextMenu(Menu menu)
        {
            // Clearing first lets CheckMenuItems rebuild the list on every tool change without
            // stacking duplicates. The fixed widths are 1, 2, 5, 10 and 20 pt, and each entry has
            // its own handler that sets LineWidth.
            menu.MenuItems.Clear();

            MenuItem item1 = new MenuItem();
            item1.Text = String.Format("{0} pt", 1);
            item1.Click += new EventHandler(menuItemPen1_Click);
            menu.MenuItems.Add(item1);
            MenuItem item2 = new MenuItem();
            item2.Text = String.Format("{0} pt", 2);
            item2.Click += new EventHandler(menuItemPen2_Click);
            menu.MenuItems.Add(item2);
            MenuItem item5 = new MenuItem();
            item5.Text = String.Format("{0} pt", 5);
            item5.Click += new EventHandler(menuItemPen5_Click);
            menu.MenuItems.Add(item5);
            MenuItem item10 = new MenuItem();
            item10.Text = String.Format("{0} pt", 10);
            item10.Click += new EventHandler(menuItemPen10_Click);
            menu.MenuItems.Add(item10);
            MenuItem item20 = new MenuItem();
            item20.Text = String.Format("{0} pt", 20);
            item20.Click += new EventHandler(menuItemPen20_Click);
            menu.MenuItems.Add(item20);
        }

        private void menuItemPen1_Click(object sender, EventArgs e)
        {
            m_parameters.LineWidth = 1;
        }

        private void menuItemPen2_Click(object sender, EventArgs e)
        {
            m_parameters.LineWidth = 2;
        }

        private void menuItemPen5_Click(object sender, EventArgs e)
        {
            m_parameters.LineWidth = 5;
        }

        private void menuItemPen10_Click(object sender, EventArgs e)
        {
            m_parameters.LineWidth = 10;
        }

        private void menuItemPen20_Click(object sender, EventArgs e)
        {
            m_parameters.LineWidth = 20;
        }
    }
}
