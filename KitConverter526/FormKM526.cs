/*
 * Converts football kit textures between six layouts, two sizes for each of FIFA 2005, FIFA 06 and
 * FM 06, by rescaling twelve named regions one at a time. Loading a BMP fixes the source layout
 * from its pixel size. It does this by checking one of four disabled size radios, whose handlers
 * record the input kit and show or hide the FM 06 checkbox and the 2GK choice. Convert reads those
 * controls into m_InputKit and builds an empty output bitmap sized from the game and goalkeeper
 * radios, recording its layout in m_OutputKit. Remap then asks each region lookup for a source and
 * a destination rectangle, and RemapRectangle fills the destination by bilinear sampling through
 * RemapPixel. Changing the output game or goalkeeper count discards the converted image and
 * disables Save until Convert runs again.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using FifaFileLibrary;

namespace KitConverter526
{
	/// <summary>
	/// Convert the kit bitmaps of FIFA 2005(bitmaps 256x512 or 512x1024) in kit bitmaps of FIFA 06(bitmaps 512x512 or 768x768)
	/// or convert the kit bitmaps of FIFA 06(bitmaps 512x512 or 768x768)  in kit bitmaps of FM 06(bitmaps 512x512 or 768x768)
	/// but not in the contrary.
	/// </summary>
	public class FormKM526 : System.Windows.Forms.Form
	{
	  /// <summary>
	  /// The six layouts a kit can have. Every region lookup below maps each member to a rectangle,
	  /// and the source's pixel size plus the FM 06 checkbox decide which member is the input.
	  /// </summary>
	  enum EKit
	  {
		 FIFA05_1GK, FIFA05_2GK,FIFA06_1GK, FIFA06_2GK, FM06_1GK, FM06_2GK
	  };

	  /// <summary>
	  /// Layout of the loaded kit. buttonConvert_Click sets it from the size radios, and the two
	  /// FIFA 2005 size radio handlers also set it as soon as a load checks them.
	  /// </summary>
	  EKit m_InputKit;
	  /// <summary>
	  /// Layout of the kit being built. ResizeOutputKit sets it together with m_OutputBitmap, so
	  /// Remap must run after it.
	  /// </summary>
	  EKit m_OutputKit;

		private System.Windows.Forms.Panel panel05;
		private System.Windows.Forms.Splitter splitterV;
		private System.Windows.Forms.Panel panel06;
		private System.Windows.Forms.Button buttonLoad;
		private System.Windows.Forms.Button buttonConvert;
	  private System.Windows.Forms.Button buttonSave;
	  /// <summary>
	  /// The four size radios start disabled, so only buttonLoad_Click checks them; they carry the
	  /// source size to buttonConvert_Click.
	  /// </summary>
	  private System.Windows.Forms.RadioButton radio512x1024;
	  private System.Windows.Forms.RadioButton radio256x512;
	  private System.Windows.Forms.PictureBox picture05;
	  private System.Windows.Forms.PictureBox picture06;
	  private System.Windows.Forms.OpenFileDialog openFileDialog;
	  private System.Windows.Forms.SaveFileDialog saveFileDialog;
	  private System.Windows.Forms.MainMenu mainMenu1;
	  private System.Windows.Forms.MenuItem menuAbout;
	  private System.Windows.Forms.RadioButton radioFM06;
	  private System.Windows.Forms.RadioButton radioFIFA06;
	  private System.Windows.Forms.GroupBox groupPixels;
	  private System.Windows.Forms.GroupBox groupGame;
	  private System.Windows.Forms.RadioButton radioFIFA05;
	  /// <summary>
	  /// 1GK and 2GK pick the output size: 512x512 against 768x768 for FIFA 06 and FM 06, and
	  /// 256x512 against 512x1024 for FIFA 2005.
	  /// </summary>
	  private System.Windows.Forms.RadioButton radiog2k;
	  private System.Windows.Forms.RadioButton radiog1k;
	  /// <summary>
	  /// Tells FM 06 from FIFA 06 for the two square sizes, which share pixel sizes.
	  /// EnableSelection shows it only for those sizes, and buttonConvert_Click reads it only
	  /// there.
	  /// </summary>
	  private System.Windows.Forms.CheckBox checkFM06;
	  private System.Windows.Forms.RadioButton radio768x768;
	  private System.Windows.Forms.RadioButton radio512x512;
	  private System.Windows.Forms.ToolTip toolTip1;

	  /// <summary>
	  /// Path of the last kit picked in the open dialog; the save dialog opens in its folder. It is
	  /// set before the size check, so it also takes the path of a file that is then rejected.
	  /// </summary>
	  string m_SourceFileName;
	  /// <summary>
	  /// Holds the loaded source kit, of any of the four accepted sizes.
	  /// </summary>
	  Bitmap m_SourceBitmap;

	  /// <summary>
	  /// Last path chosen in the save dialog; the output bitmap is written straight to it.
	  /// </summary>
	  string m_OutputFileName;
	  /// <summary>
	  /// Kit built by the last conversion. Each run of ResizeOutputKit, including through
	  /// CleanOutputKit, replaces it with a fresh empty bitmap.
	  /// </summary>
	  Bitmap m_OutputBitmap;
	  private System.ComponentModel.IContainer components;

	  /// <summary>
	  /// Constructor
	  /// </summary>
	  public FormKM526()
	  {
		// InitializeComponent checks FIFA 06 and 1GK before it attaches their handlers. So no
		// CleanOutputKit runs here, and m_OutputBitmap stays null until the first Convert or
		// output radio change.
		InitializeComponent();
	  }

	  /// <summary>
	  /// Clean up any resources being used.
	  /// </summary>
	  protected override void Dispose( bool disposing )
	  {
		// components is the container the tooltip was built with, so disposing it releases the
		// tooltip before the base class disposes the controls.
		if( disposing )
		{
		  if (components != null) 
		  {
			components.Dispose();
		  }
		}
		base.Dispose( disposing );
	  }

	  #region Windows Form Designer generated code
	  /// <summary>
	  /// Required method for Designer support - do not modify
	  /// the contents of this method with the code editor.
	  /// </summary>
	  private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		  System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormKM526));
			this.panel05 = new System.Windows.Forms.Panel();
			this.radio768x768 = new System.Windows.Forms.RadioButton();
			this.radio512x512 = new System.Windows.Forms.RadioButton();
			this.checkFM06 = new System.Windows.Forms.CheckBox();
			this.radio512x1024 = new System.Windows.Forms.RadioButton();
			this.radio256x512 = new System.Windows.Forms.RadioButton();
			this.picture05 = new System.Windows.Forms.PictureBox();
			this.buttonLoad = new System.Windows.Forms.Button();
			this.splitterV = new System.Windows.Forms.Splitter();
			this.panel06 = new System.Windows.Forms.Panel();
			this.groupGame = new System.Windows.Forms.GroupBox();
			this.radioFIFA06 = new System.Windows.Forms.RadioButton();
			this.radioFM06 = new System.Windows.Forms.RadioButton();
			this.radioFIFA05 = new System.Windows.Forms.RadioButton();
			this.groupPixels = new System.Windows.Forms.GroupBox();
			this.radiog2k = new System.Windows.Forms.RadioButton();
			this.radiog1k = new System.Windows.Forms.RadioButton();
			this.picture06 = new System.Windows.Forms.PictureBox();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonConvert = new System.Windows.Forms.Button();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuAbout = new System.Windows.Forms.MenuItem();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.panel05.SuspendLayout();
			this.panel06.SuspendLayout();
			this.groupGame.SuspendLayout();
			this.groupPixels.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel05
			// 
			this.panel05.AutoScroll = true;
			this.panel05.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel05.Controls.Add(this.radio768x768);
			this.panel05.Controls.Add(this.radio512x512);
			this.panel05.Controls.Add(this.checkFM06);
			this.panel05.Controls.Add(this.radio512x1024);
			this.panel05.Controls.Add(this.radio256x512);
			this.panel05.Controls.Add(this.picture05);
			this.panel05.Controls.Add(this.buttonLoad);
			this.panel05.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel05.Location = new System.Drawing.Point(0, 0);
			this.panel05.Name = "panel05";
			this.panel05.Size = new System.Drawing.Size(272, 585);
			this.panel05.TabIndex = 0;
			// 
			// radio768x768
			// 
			this.radio768x768.Enabled = false;
			this.radio768x768.Location = new System.Drawing.Point(104, 48);
			this.radio768x768.Name = "radio768x768";
			this.radio768x768.Size = new System.Drawing.Size(80, 16);
			this.radio768x768.TabIndex = 6;
			this.radio768x768.Text = "768 x 768";
			this.toolTip1.SetToolTip(this.radio768x768, "Source kit resolution");
			this.radio768x768.CheckedChanged += new System.EventHandler(this.radio768x768_CheckedChanged);
			// 
			// radio512x512
			// 
			this.radio512x512.Enabled = false;
			this.radio512x512.Location = new System.Drawing.Point(104, 32);
			this.radio512x512.Name = "radio512x512";
			this.radio512x512.Size = new System.Drawing.Size(80, 16);
			this.radio512x512.TabIndex = 5;
			this.radio512x512.Text = "512 x 512";
			this.toolTip1.SetToolTip(this.radio512x512, "Source kit resolution");
			this.radio512x512.CheckedChanged += new System.EventHandler(this.radio512x512_CheckedChanged);
			// 
			// checkFM06
			// 
			this.checkFM06.Location = new System.Drawing.Point(200, 40);
			this.checkFM06.Name = "checkFM06";
			this.checkFM06.Size = new System.Drawing.Size(56, 16);
			this.checkFM06.TabIndex = 4;
			this.checkFM06.Text = "FM 06";
			this.toolTip1.SetToolTip(this.checkFM06, "Check if the source kit is a FM06 Kit");
			this.checkFM06.Visible = false;
			this.checkFM06.CheckedChanged += new System.EventHandler(this.checkFM06_CheckedChanged);
			// 
			// radio512x1024
			// 
			this.radio512x1024.Enabled = false;
			this.radio512x1024.Location = new System.Drawing.Point(104, 16);
			this.radio512x1024.Name = "radio512x1024";
			this.radio512x1024.Size = new System.Drawing.Size(80, 16);
			this.radio512x1024.TabIndex = 3;
			this.radio512x1024.Text = "512 x 1024";
			this.toolTip1.SetToolTip(this.radio512x1024, "Source kit resolution");
			this.radio512x1024.CheckedChanged += new System.EventHandler(this.radio512x1024_CheckedChanged);
			// 
			// radio256x512
			// 
			this.radio256x512.Enabled = false;
			this.radio256x512.Location = new System.Drawing.Point(104, 0);
			this.radio256x512.Name = "radio256x512";
			this.radio256x512.Size = new System.Drawing.Size(80, 16);
			this.radio256x512.TabIndex = 2;
			this.radio256x512.Text = "256 x 512";
			this.toolTip1.SetToolTip(this.radio256x512, "Source kit resolution");
			this.radio256x512.CheckedChanged += new System.EventHandler(this.radio256x512_CheckedChanged);
			// 
			// picture05
			// 
			this.picture05.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picture05.Location = new System.Drawing.Point(8, 64);
			this.picture05.Name = "picture05";
			this.picture05.Size = new System.Drawing.Size(256, 512);
			this.picture05.TabIndex = 1;
			this.picture05.TabStop = false;
			// 
			// buttonLoad
			// 
			this.buttonLoad.Location = new System.Drawing.Point(8, 8);
			this.buttonLoad.Name = "buttonLoad";
			this.buttonLoad.Size = new System.Drawing.Size(75, 48);
			this.buttonLoad.TabIndex = 0;
			this.buttonLoad.Text = "Load";
			this.toolTip1.SetToolTip(this.buttonLoad, "Load a kit to convert");
			this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
			// 
			// splitterV
			// 
			this.splitterV.Location = new System.Drawing.Point(272, 0);
			this.splitterV.Name = "splitterV";
			this.splitterV.Size = new System.Drawing.Size(8, 585);
			this.splitterV.TabIndex = 1;
			this.splitterV.TabStop = false;
			// 
			// panel06
			// 
			this.panel06.AutoScroll = true;
			this.panel06.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panel06.Controls.Add(this.groupGame);
			this.panel06.Controls.Add(this.groupPixels);
			this.panel06.Controls.Add(this.picture06);
			this.panel06.Controls.Add(this.buttonSave);
			this.panel06.Controls.Add(this.buttonConvert);
			this.panel06.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel06.Location = new System.Drawing.Point(280, 0);
			this.panel06.Name = "panel06";
			this.panel06.Size = new System.Drawing.Size(528, 585);
			this.panel06.TabIndex = 2;
			// 
			// groupGame
			// 
			this.groupGame.Controls.Add(this.radioFIFA06);
			this.groupGame.Controls.Add(this.radioFM06);
			this.groupGame.Controls.Add(this.radioFIFA05);
			this.groupGame.Location = new System.Drawing.Point(8, 0);
			this.groupGame.Name = "groupGame";
			this.groupGame.Size = new System.Drawing.Size(104, 64);
			this.groupGame.TabIndex = 8;
			this.groupGame.TabStop = false;
			// 
			// radioFIFA06
			// 
			this.radioFIFA06.Checked = true;
			this.radioFIFA06.Location = new System.Drawing.Point(8, 24);
			this.radioFIFA06.Name = "radioFIFA06";
			this.radioFIFA06.Size = new System.Drawing.Size(72, 16);
			this.radioFIFA06.TabIndex = 5;
			this.radioFIFA06.TabStop = true;
			this.radioFIFA06.Text = "FIFA 06";
			this.toolTip1.SetToolTip(this.radioFIFA06, "Choose the output kit type");
			this.radioFIFA06.CheckedChanged += new System.EventHandler(this.radioFIFA06_CheckedChanged);
			// 
			// radioFM06
			// 
			this.radioFM06.Location = new System.Drawing.Point(8, 40);
			this.radioFM06.Name = "radioFM06";
			this.radioFM06.Size = new System.Drawing.Size(72, 16);
			this.radioFM06.TabIndex = 6;
			this.radioFM06.Text = "FM 06";
			this.toolTip1.SetToolTip(this.radioFM06, "Choose the output kit type");
			this.radioFM06.CheckedChanged += new System.EventHandler(this.radioFM06_CheckedChanged);
			// 
			// radioFIFA05
			// 
			this.radioFIFA05.Location = new System.Drawing.Point(8, 8);
			this.radioFIFA05.Name = "radioFIFA05";
			this.radioFIFA05.Size = new System.Drawing.Size(80, 16);
			this.radioFIFA05.TabIndex = 7;
			this.radioFIFA05.Text = "FIFA 2005";
			this.toolTip1.SetToolTip(this.radioFIFA05, "Choose the output kit type");
			this.radioFIFA05.CheckedChanged += new System.EventHandler(this.radioFIFA05_CheckedChanged);
			// 
			// groupPixels
			// 
			this.groupPixels.Controls.Add(this.radiog2k);
			this.groupPixels.Controls.Add(this.radiog1k);
			this.groupPixels.Location = new System.Drawing.Point(120, 0);
			this.groupPixels.Name = "groupPixels";
			this.groupPixels.Size = new System.Drawing.Size(64, 64);
			this.groupPixels.TabIndex = 7;
			this.groupPixels.TabStop = false;
			// 
			// radiog2k
			// 
			this.radiog2k.Location = new System.Drawing.Point(8, 40);
			this.radiog2k.Name = "radiog2k";
			this.radiog2k.Size = new System.Drawing.Size(48, 16);
			this.radiog2k.TabIndex = 1;
			this.radiog2k.Text = "2GK";
			this.toolTip1.SetToolTip(this.radiog2k, "Choose 1GK or 2GK");
			this.radiog2k.CheckedChanged += new System.EventHandler(this.radiog2k_CheckedChanged);
			// 
			// radiog1k
			// 
			this.radiog1k.Checked = true;
			this.radiog1k.Location = new System.Drawing.Point(8, 16);
			this.radiog1k.Name = "radiog1k";
			this.radiog1k.Size = new System.Drawing.Size(48, 16);
			this.radiog1k.TabIndex = 0;
			this.radiog1k.TabStop = true;
			this.radiog1k.Text = "1GK";
			this.toolTip1.SetToolTip(this.radiog1k, "Choose 1GK or 2GK");
			this.radiog1k.CheckedChanged += new System.EventHandler(this.radiog1k_CheckedChanged);
			// 
			// picture06
			// 
			this.picture06.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.picture06.Location = new System.Drawing.Point(8, 64);
			this.picture06.Name = "picture06";
			this.picture06.Size = new System.Drawing.Size(512, 512);
			this.picture06.TabIndex = 4;
			this.picture06.TabStop = false;
			// 
			// buttonSave
			// 
			this.buttonSave.Enabled = false;
			this.buttonSave.Location = new System.Drawing.Point(280, 8);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(75, 48);
			this.buttonSave.TabIndex = 3;
			this.buttonSave.Text = "Save";
			this.toolTip1.SetToolTip(this.buttonSave, "Save the converted kit");
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonConvert
			// 
			this.buttonConvert.Enabled = false;
			this.buttonConvert.Location = new System.Drawing.Point(192, 8);
			this.buttonConvert.Name = "buttonConvert";
			this.buttonConvert.Size = new System.Drawing.Size(75, 48);
			this.buttonConvert.TabIndex = 2;
			this.buttonConvert.Text = "Convert";
			this.toolTip1.SetToolTip(this.buttonConvert, "Convert the kit");
			this.buttonConvert.Click += new System.EventHandler(this.buttonConvert_Click);
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuAbout});
			// 
			// menuAbout
			// 
			this.menuAbout.Index = 0;
			this.menuAbout.Text = "About";
			this.menuAbout.Click += new System.EventHandler(this.menuAbout_Click);
			// 
			// FormKM526
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(808, 585);
			this.Controls.Add(this.panel06);
			this.Controls.Add(this.splitterV);
			this.Controls.Add(this.panel05);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Menu = this.mainMenu1;
			this.Name = "FormKM526";
			this.Text = "Kit Master 526";
			this.panel05.ResumeLayout(false);
			this.panel06.ResumeLayout(false);
			this.groupGame.ResumeLayout(false);
			this.groupPixels.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	  /// <summary>
	  /// Main entry point for the application.
	  /// </summary>
	  [STAThread]
	  static void Main() 
	  {
		// Application.Run shows the form and pumps messages until it closes. STAThread is needed
		// because the Windows Forms open and save dialogs require a single-threaded apartment.
		Application.Run(new FormKM526());
	  }

	  /// <summary>
	  /// Remap a rectangle Rs from kit FIFA 2005 to a rectangle Rd of kit FIFA 06,
	  /// expanding the rectangle Rs (if possible) or shrinking it.
	  /// </summary>
	  /// <param name="srcBitmap"></param>
	  /// <param name="srcRect"></param>
	  /// <param name="destBitmap"></param>
	  /// <param name="destRect"></param>
	  public void RemapRectangle(Bitmap srcBitmap, Rectangle srcRect, Bitmap destBitmap, Rectangle destRect)
	  {
		// Width and Height of the destination Rectangle
		int destWidth = destRect.Width;
		// Destination pixels are visited and each pulls one source sample, so every destination
		// pixel is written once whether the region grows or shrinks.
		int destHeight = destRect.Height;

		// Width and Height of the source Rectangle
		int srcWidth = srcRect.Width;
		int srcHeight = srcRect.Height;

		// Scaling factors
		float scaleX = ((float)srcWidth)/destWidth;
		// The scale is source pixels per destination pixel. For example, FronteMaglia from FIFA
		// 2005 1GK to FIFA 06 1GK gives 255/350 ≈ 0.729 across and 132/256 ≈ 0.516 down, so the
		// region grows; a scale above 1 shrinks it instead.
		float scaleY = ((float)srcHeight)/destHeight;

		// Samples start at the source rectangle's top-left and step by the scale, so the last
		// column samples at (width-1)*scaleX. In the example that is 349*0.729 ≈ 254.3, just
		// inside the 256-wide source.
		int  destLeft = destRect.Left;
		int	 destTop = destRect.Top;
		// Loop
		for ( int i =0; i < destRect.Width; i++)
		  for ( int j = 0; j < destRect.Height; j++)
			destBitmap.SetPixel(i+destLeft,j+destTop, RemapPixel(srcBitmap, i*scaleX + srcRect.Left, j*scaleY + srcRect.Top));
	  }

	  /// <summary>
	  /// Remap the pixel at position (x,y) of a bitmap srcBitmap, evaluating a weighted remap based on the neighbouring pixels.
	  /// </summary>
	  /// <param name="srcBitmap"></param>
	  /// <param name="x"></param>
	  /// <param name="y"></param>
	  /// <returns></returns>
	  Color RemapPixel(Bitmap srcBitmap, float x, float y)
	  {
		// Remap a pixel of a Bitmap
		int lleft = (int)Math.Floor(x);
		// The floor of the sample gives the top-left pixel of the 2x2 block used for blending. x
		// and y are not negative here, because every lookup rectangle starts at 0 or more and the
		// scales are positive.
		int ttop = (int)Math.Floor(y);

		// offx drops to 0 only when the left sample is the last column, so the right neighbour
		// falls back to the same pixel instead of reading past the edge. The test uses
		// m_SourceBitmap's size, which is the bitmap every shown caller passes as srcBitmap.
		int offx = lleft+1 == m_SourceBitmap.Width ? 0 : 1;
		int offy = ttop+1 == m_SourceBitmap.Height ? 0 : 1;

		// The four neighbours: c0 is top-left, c1 top-right, c2 bottom-left and c3 bottom-right.
		Color c0 = srcBitmap.GetPixel(lleft,		  ttop);
		Color c1 = srcBitmap.GetPixel(lleft   +offx, ttop);
		Color c2 = srcBitmap.GetPixel(lleft   , ttop + offy);
		Color c3 = srcBitmap.GetPixel(lleft+offx , ttop + offy);

		// dx and dy are the fractional distances from the top-left pixel, each in [0, 1). When the
		// scale is 1 and the rectangles are whole pixels, both are 0, and the source pixel is
		// copied unchanged.
		float dx = x - lleft;
		float dy = y - ttop;

		// The bilinear weights sum to 1. For x = 10.25 and y = 20.5, dx = 0.25 and dy = 0.5 give
		// wc0 = 0.375, wc1 = 0.125, wc2 = 0.375 and wc3 = 0.125, so the left column counts three
		// times as much as the right.
		float wc0 = (1.0f - dx)*(1.0f - dy);
		float wc1 =        dx*(1.0f - dy);
		float wc2 = (1.0f - dx)*dy;
		float wc3 =        dx*dy;

		// Remapped color pixel
		int r = (int)(c0.R*wc0 + c1.R*wc1 + c2.R*wc2 + c3.R*wc3);
		int g = (int)(c0.G*wc0 + c1.G*wc1 + c2.G*wc2 + c3.G*wc3);
		int b = (int)(c0.B*wc0 + c1.B*wc1 + c2.B*wc2 + c3.B*wc3);

		// The three-argument FromArgb makes the pixel fully opaque, so any source alpha is not
		// carried over.
		return Color.FromArgb(r, g, b);
	  }


	  #region Logic_routines

	  void buttonLoad_Click(object sender, System.EventArgs e)
	  {
		// A local dialog is used rather than the openFileDialog field, and it is disposed on both
		// paths.
		OpenFileDialog ofd = new OpenFileDialog();
		ofd.Multiselect = false;
		ofd.CheckFileExists = true;
		ofd.Filter = "bitmap files (*.bmp)|*.bmp";
		ofd.FilterIndex = 1;
		ofd.Title = "Load FIFA 2005 Kit";
		// Cancel leaves the loaded kit, the output and the buttons as they were.
		if(ofd.ShowDialog() == DialogResult.OK)
		  m_SourceFileName = ofd.FileName;
		else
		{
		  ofd.Dispose();
		  return;
		}
		ofd.Dispose();

		// A Bitmap built from a file keeps that file open for as long as the Bitmap lives, so the
		// kit is copied and the file released at once. The shown kit is kept until the new one
		// proves valid.
		Bitmap previous = m_SourceBitmap;
		using (Bitmap loaded = new Bitmap(m_SourceFileName))
		  m_SourceBitmap = new Bitmap(loaded);

		// Set the correct resolution flag by checking out the size of the loaded kit
		if ((m_SourceBitmap.Width == 256 && m_SourceBitmap.Height == 512) ||(m_SourceBitmap.Width == 512 && m_SourceBitmap.Height == 1024) ||
		  (m_SourceBitmap.Width == 512 && m_SourceBitmap.Height == 512)|| (m_SourceBitmap.Width == 768 && m_SourceBitmap.Height == 768))
		{
		  // Checking one size radio unchecks its siblings in panel05, and each change fires that
		  // radio's handler. The FIFA 2005 handlers set m_InputKit, and all four call
		  // EnableSelection, which may force 1GK and so reset the output.
		  radio256x512.Checked = m_SourceBitmap.Width == 256 && m_SourceBitmap.Height == 512;
		  radio512x1024.Checked = m_SourceBitmap.Width == 512 && m_SourceBitmap.Height == 1024;
		  radio512x512.Checked = m_SourceBitmap.Width == 512 && m_SourceBitmap.Height == 512;
		  radio768x768.Checked = m_SourceBitmap.Width == 768 && m_SourceBitmap.Height == 768;

		  // The preview box takes the kit's own size, and panel05 scrolls for the larger sizes.
		  picture05.Width = m_SourceBitmap.Width;
		  picture05.Height = m_SourceBitmap.Height;
		  picture05.Image = m_SourceBitmap;

		  // Enable the conversion button
		  buttonConvert.Enabled = true;
		  // Disable the save button
		  buttonSave.Enabled = false;
		  // Clean the output bitmap
		  picture06.Image = null;
		  // The old kit is disposed only after picture05 has switched to the new one, so the box
		  // does not keep a disposed image.
		  if (previous != null)
			previous.Dispose();
		}
		else
		{
		  // The rejected copy is dropped and the previous kit, or null if there was none, goes
		  // back into the field. The size radios, preview and buttons keep their earlier state.
		  m_SourceBitmap.Dispose();
		  m_SourceBitmap = previous;
		  Win32.MessageBox(0, "Invalid bitmap size.", "Kit Master 526 Error", 0);	
		}
	  }

	  void buttonConvert_Click(object sender, System.EventArgs e)
	  {
		// Go ...
		buttonConvert.Cursor = Cursors.WaitCursor;

		// The input layout is derived again from the radios on each click, so it picks up any
		// change of the FM 06 checkbox made since the load. Convert is enabled only after a valid
		// load has checked one radio.
		if ( radio256x512.Checked ) m_InputKit = EKit.FIFA05_1GK; // FIFA 05 1GK
		else if ( radio512x1024.Checked ) m_InputKit = EKit.FIFA05_2GK; // FIFA 05 2GK
		else if ( radio512x512.Checked ) // FM06 1GK or FIFA06 1GK
		{
		  // 512x512 and 768x768 serve both FIFA 06 and FM 06, so the checkbox decides. For
		  // example, 768x768 with the box unchecked gives FIFA06_2GK.
		  if ( checkFM06.Checked )
			m_InputKit = EKit.FM06_1GK;
		  else
			m_InputKit = EKit.FIFA06_1GK;
		}
		else if ( radio768x768.Checked ) // FM06 2GK or FIFA06 2GK
		{
		  if ( checkFM06.Checked )
			m_InputKit = EKit.FM06_2GK;
		  else
			m_InputKit = EKit.FIFA06_2GK;
		}

		// The order matters: ResizeOutputKit sets m_OutputKit and a new empty m_OutputBitmap,
		// which Remap then reads and fills.
		ResizeOutputKit();
		Remap();
		
		// Output
		picture06.Image = m_OutputBitmap;

		// Save is enabled only here, once m_OutputBitmap holds a converted kit.
		buttonSave.Enabled = true;
		buttonConvert.Cursor = Cursors.Default;
	  }

	  void ResizeOutputKit()
	  {
		// Resize the output (empty) kit
		int width, height;

		// The game radio picks the family and the goalkeeper radio picks the size; FIFA 06 and FM
		// 06 share sizes and differ only in the layout member. For example, FM 06 with 2GK gives
		// 768x768 and FM06_2GK.
		if ( radioFIFA05.Checked) // FIFA 05
		{
		  if ( radiog1k.Checked )// FIFA 05 1 kit
		  {
			width = 256;
			height = 512;
			m_OutputKit = EKit.FIFA05_1GK;
		  }
		  else // FIFA 05 2 kits
		  {
			width = 512;
			height = 1024;
			m_OutputKit = EKit.FIFA05_2GK;
		  }
		}
		else // FIFA 06 - FM 06
		{
		  if ( radiog1k.Checked )// FIFA 06 - FM 06 1 kit
		  {
			width = height = 512;
			if ( radioFIFA06.Checked )
			  m_OutputKit = EKit.FIFA06_1GK;
			else
			  m_OutputKit = EKit.FM06_1GK;
		  }
		  else // FIFA 06 - FM 06 2 kits
		  {
			width = height = 768;
			if ( radioFIFA06.Checked )
			  m_OutputKit = EKit.FIFA06_2GK;
			else
			  m_OutputKit = EKit.FM06_2GK;
		  }
		}

		// Resize the (emtpy) Kit to be remapped
		m_OutputBitmap = new Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
		// The new 32-bit RGB bitmap starts with every pixel zero. The preview box is resized to it
		// even when CleanOutputKit then clears the image.
		picture06.Width = m_OutputBitmap.Width;
		picture06.Height = m_OutputBitmap.Height;
	  }

	  /// <summary>
	  /// Each of the twelve garment regions is looked up in the input and output layout and
	  /// rescaled. Any pair of layouts goes through the same path, including same-layout pairs and
	  /// shrinking pairs. Destination pixels outside every region keep the zero pixels of the
	  /// freshly created m_OutputBitmap.
	  /// </summary>
	  void Remap()
	  {
		// ... it's time to remap the Kit!!!

		// ManicaCortaCapitano
		Rectangle srcRect = ManicaCortaCapitano(m_InputKit);
		// Each step asks the same lookup for both layouts, so the source and destination always
		// name the same region. For example, ManicaCortaCapitano from FIFA 2005 1GK to FM 06 1GK
		// maps (0,0,107,57) onto (0,328,81,72).
		Rectangle dstRect = ManicaCortaCapitano(m_OutputKit);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaDestra
		srcRect = ManicaDestra(m_InputKit);
		dstRect = ManicaDestra(m_OutputKit);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaLungaCapitano
		srcRect = ManicaLungaCapitano(m_InputKit);
		dstRect = ManicaLungaCapitano(m_OutputKit);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaDestraLunga
		srcRect = ManicaDestraLunga(m_InputKit);
		dstRect = ManicaDestraLunga(m_OutputKit);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// PantalonciniSinistra
		srcRect = PantalonciniSinistra(m_InputKit);
		dstRect = PantalonciniSinistra(m_OutputKit);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// PantalonciniDestra
		srcRect = PantalonciniDestra(m_InputKit);
		dstRect = PantalonciniDestra(m_OutputKit);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaSinistra
		srcRect = ManicaSinistra(m_InputKit);
		dstRect = ManicaSinistra(m_OutputKit);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// RetroMaglia
		srcRect = RetroMaglia(m_InputKit);
		dstRect = RetroMaglia(m_OutputKit);
		// RetroMaglia from FIFA 2005 1GK (122x71) to FIFA 06 1GK (350x256) uses scales of 122/350
		// ≈ 0.349 and 71/256 ≈ 0.277, the strongest growth among these regions for that pair.
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// FronteMaglia
		srcRect = FronteMaglia(m_InputKit);
		dstRect = FronteMaglia(m_OutputKit);
		// For FIFA06_1GK, the twelve destination rectangles tile the 512x512 output exactly: a
		// 162-wide left strip of small cells and a 350-wide right part holding the two body
		// panels.
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// CalzettoneSinistra
		srcRect = CalzettoneSinistra(m_InputKit);
		dstRect = CalzettoneSinistra(m_OutputKit);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// CalzettoneDestra
		srcRect = CalzettoneDestra(m_InputKit);
		dstRect = CalzettoneDestra(m_OutputKit);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaSinistraLunga
		srcRect = ManicaSinistraLunga(m_InputKit);
		dstRect = ManicaSinistraLunga(m_OutputKit);
		// A reverse pair runs through the same calls and shrinks instead. For example,
		// FronteMaglia from FIFA06_1GK to FIFA05_1GK goes from 350x256 to 255x132, with scales ≈
		// 1.373 and ≈ 1.939.
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);
	  }

	  #region XRemap_routines

	  void Remap_1G05_1G06()
	  {
		// ManicaCortaCapitano
		Rectangle srcRect = new Rectangle(0, 0, 107, 57);
		Rectangle dstRect = new Rectangle(0, 72, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaDestra
		srcRect = new Rectangle(0, 57, 107, 66);
		dstRect = new Rectangle(0, 0, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaLungaCapitano
		srcRect = new Rectangle(0, 123, 113, 40);
		dstRect = new Rectangle(81, 328, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaDestraLunga
		srcRect = new Rectangle(0, 163, 113, 86);
		dstRect = new Rectangle(81, 0, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// PantalonciniSinistra
		srcRect = new Rectangle(107, 0, 148, 123);
		dstRect = new Rectangle(0, 400, 162, 112);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// PantalonciniDestra
		srcRect = new Rectangle(113, 123, 142, 126);
		dstRect = new Rectangle(0, 144, 162, 112);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaSinistra
		srcRect = new Rectangle(0, 249, 122, 59);
		dstRect = new Rectangle(81, 256, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// RetroMaglia
		srcRect = new Rectangle(0, 308, 122, 71);        
		dstRect = new Rectangle(162, 256, 350, 256);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);
       
		// FronteMaglia
		srcRect = new Rectangle(0, 379, 255, 132);
		dstRect = new Rectangle(162, 0, 350, 256);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// CalzettoneSinistra
		srcRect = new Rectangle(122, 249, 56, 67);
		dstRect = new Rectangle(0, 256, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// CalzettoneDestra
		srcRect = new Rectangle(122, 316, 56, 62);
		dstRect = new Rectangle(0, 328, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaSinistraLunga
		srcRect = new Rectangle(180, 249, 75, 129);
		dstRect = new Rectangle(81, 72, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);
	  }

	  void Remap_2G05_1G06()
	  {
		// ManicaCortaCapitano
		Rectangle srcRect = new Rectangle(0, 0, 214, 114);
		Rectangle dstRect = new Rectangle(0, 72, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaDestra
		srcRect = new Rectangle(0, 114, 214, 132);
		dstRect = new Rectangle(0, 0, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaLungaCapitano
		srcRect = new Rectangle(0, 246, 226, 79);
		dstRect = new Rectangle(81, 328, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaDestraLunga
		srcRect = new Rectangle(0, 326, 226, 172);
		dstRect = new Rectangle(81, 0, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// PantalonciniSinistra
		srcRect = new Rectangle(214, 0, 297, 246);
		dstRect = new Rectangle(0, 400, 162, 112);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// PantalonciniDestra
		srcRect = new Rectangle(226, 247, 285, 252);
		dstRect = new Rectangle(0, 144, 162, 112);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaSinistra
		srcRect = new Rectangle(0, 498, 244, 117);
		dstRect = new Rectangle(81, 256, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// RetroMaglia
		srcRect = new Rectangle(0, 616, 244, 141);
		dstRect = new Rectangle(162, 256, 350, 256);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);
       
		// FronteMaglia
		srcRect = new Rectangle(0, 757, 512, 266);
		dstRect = new Rectangle(162, 0, 350, 256);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// CalzettoneSinistra
		srcRect = new Rectangle(244, 498, 112, 133);
		dstRect = new Rectangle(0, 256, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// CalzettoneDestra
		srcRect = new Rectangle(244, 631, 112, 125);
		dstRect = new Rectangle(0, 328, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaSinistraLunga
		srcRect = new Rectangle(359, 498, 152, 258);
		dstRect = new Rectangle(81, 72, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);
	  }

	  void Remap_2G05_2G06()
	  {
		// ManicaCortaCapitano
		Rectangle srcRect = new Rectangle(0, 0, 214, 114);
		Rectangle dstRect = new Rectangle(0, 108, 121, 108);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaDestra
		srcRect = new Rectangle(0, 114, 214, 132);
		dstRect = new Rectangle(0, 0, 121, 108);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaLungaCapitano
		srcRect = new Rectangle(0, 246, 226, 79);
		dstRect = new Rectangle(121, 492, 121, 108);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaDestraLunga
		srcRect = new Rectangle(0, 326, 226, 172);
		dstRect = new Rectangle(121, 0, 121, 108);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// PantalonciniSinistra
		srcRect = new Rectangle(214, 0, 297, 246);
		dstRect = new Rectangle(0, 600, 243, 168);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// PantalonciniDestra
		srcRect = new Rectangle(226, 247, 285, 252);
		dstRect = new Rectangle(0, 216, 243, 168);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaSinistra
		srcRect = new Rectangle(0, 498, 244, 117);
		dstRect = new Rectangle(121, 384, 121, 108);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// RetroMaglia
		srcRect = new Rectangle(0, 616, 244, 141);
		dstRect = new Rectangle(243, 384, 525, 384);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);
       
		// FronteMaglia
		srcRect = new Rectangle(0, 757, 511, 266);
		dstRect = new Rectangle(243, 0, 525, 384);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// CalzettoneSinistra
		srcRect = new Rectangle(244, 498, 112, 133);
		dstRect = new Rectangle(0, 384, 121, 108);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// CalzettoneDestra
		srcRect = new Rectangle(244, 631, 112, 125);
		dstRect = new Rectangle(0, 492, 121, 108);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaSinistraLunga
		srcRect = new Rectangle(359, 498, 153, 258);
		dstRect = new Rectangle(121, 108, 121, 108);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);
	  }

	  void Remap_1G05_1GFM()
	  {
		// ManicaCortaCapitano
		Rectangle srcRect = new Rectangle(0, 0, 107, 57);
		Rectangle dstRect = new Rectangle(0, 328, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaDestra
		srcRect = new Rectangle(0, 57, 107, 66);
		dstRect = new Rectangle(0, 0, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaLungaCapitano
		srcRect = new Rectangle(0, 123, 113, 40);
		dstRect = new Rectangle(0, 256, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaDestraLunga
		srcRect = new Rectangle(0, 163, 113, 86);
		dstRect = new Rectangle(81, 256, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// PantalonciniSinistra
		srcRect = new Rectangle(107, 0, 148, 123);
		dstRect = new Rectangle(0, 400, 162, 112);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// PantalonciniDestra
		srcRect = new Rectangle(113, 123, 142, 126);
		dstRect = new Rectangle(0, 144, 162, 112);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaSinistra
		srcRect = new Rectangle(0, 249, 122, 59);
		dstRect = new Rectangle(0, 72, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// RetroMaglia
		srcRect = new Rectangle(0, 308, 122, 71);        
		dstRect = new Rectangle(162, 256, 350, 256);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);
       
		// FronteMaglia
		srcRect = new Rectangle(0, 379, 255, 132);
		dstRect = new Rectangle(162, 0, 350, 256);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// CalzettoneSinistra
		srcRect = new Rectangle(122, 249, 56, 67);
		dstRect = new Rectangle(81, 72, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// CalzettoneDestra
		srcRect = new Rectangle(122, 316, 56, 62);
		dstRect = new Rectangle(81, 0, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaSinistraLunga
		srcRect = new Rectangle(180, 249, 75, 129);
		dstRect = new Rectangle(81, 328, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);
	  }

	  void Remap_2G05_1GFM()
	  {
		// ManicaCortaCapitano
		Rectangle srcRect = new Rectangle(0, 0, 214, 114);
		Rectangle dstRect = new Rectangle(0, 328, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaDestra
		srcRect = new Rectangle(0, 114, 214, 132);
		dstRect = new Rectangle(0, 0, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaLungaCapitano
		srcRect = new Rectangle(0, 246, 226, 79);
		dstRect = new Rectangle(0, 256, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaDestraLunga
		srcRect = new Rectangle(0, 326, 226, 172);
		dstRect = new Rectangle(81, 256, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// PantalonciniSinistra
		srcRect = new Rectangle(214, 0, 297, 246);
		dstRect = new Rectangle(0, 400, 162, 112);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// PantalonciniDestra
		srcRect = new Rectangle(226, 247, 285, 252);
		dstRect = new Rectangle(0, 144, 162, 112);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaSinistra
		srcRect = new Rectangle(0, 498, 244, 117);
		dstRect = new Rectangle(0, 72, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// RetroMaglia
		srcRect = new Rectangle(0, 616, 244, 141);
		dstRect = new Rectangle(162, 256, 350, 256);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);
       
		// FronteMaglia
		srcRect = new Rectangle(0, 757, 512, 266);
		dstRect = new Rectangle(162, 0, 350, 256);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// CalzettoneSinistra
		srcRect = new Rectangle(244, 498, 112, 133);
		dstRect = new Rectangle(81, 72, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// CalzettoneDestra
		srcRect = new Rectangle(244, 631, 112, 125);
		dstRect = new Rectangle(81, 0, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaSinistraLunga
		srcRect = new Rectangle(359, 498, 152, 258);
		dstRect = new Rectangle(81, 328, 81, 72);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);
	  }

	  void Remap_2G05_2GFM()
	  {
		// ManicaCortaCapitano
		Rectangle srcRect = new Rectangle(0, 0, 214, 114);
		Rectangle dstRect = new Rectangle(0, 492, 121, 108);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaDestra
		srcRect = new Rectangle(0, 114, 214, 132);
		dstRect = new Rectangle(0, 0, 121, 108);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaLungaCapitano
		srcRect = new Rectangle(0, 246, 226, 79);
		dstRect = new Rectangle(0, 384, 121, 108);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaDestraLunga
		srcRect = new Rectangle(0, 326, 226, 172);
		dstRect = new Rectangle(121, 384, 121, 108);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// PantalonciniSinistra
		srcRect = new Rectangle(214, 0, 297, 246);
		dstRect = new Rectangle(0, 600, 243, 168);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// PantalonciniDestra
		srcRect = new Rectangle(226, 247, 285, 252);
		dstRect = new Rectangle(0, 216, 243, 168);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaSinistra
		srcRect = new Rectangle(0, 498, 244, 117);
		dstRect = new Rectangle(0, 108, 121, 108);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// RetroMaglia
		srcRect = new Rectangle(0, 616, 244, 141);
		dstRect = new Rectangle(243, 384, 525, 384);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);
       
		// FronteMaglia
		srcRect = new Rectangle(0, 757, 511, 266);
		dstRect = new Rectangle(243, 0, 525, 384);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// CalzettoneSinistra
		srcRect = new Rectangle(244, 498, 112, 133);
		dstRect = new Rectangle(121, 108, 121, 107);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// CalzettoneDestra
		srcRect = new Rectangle(244, 631, 112, 125);
		dstRect = new Rectangle(121, 0, 121, 107);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);

		// ManicaSinistraLunga
		srcRect = new Rectangle(359, 498, 152, 258);
		dstRect = new Rectangle(121, 492, 121, 108);
		RemapRectangle(m_SourceBitmap, srcRect, m_OutputBitmap, dstRect);
	  }


	  void Remap_Identity()
	  {
	  }

	  void Remap_2G05_1G05()
	  {
	  }

	  void Remap_1G06_1G05()
	  {
	  }

	  void Remap_1G06_1GFM()
	  {
	  }

	  void Remap_1GFM_1G05()
	  {
	  }
	  void Remap_1GFM_1G06()
	  {
	  }

	  void Remap_2G06_1G05()
	  {
	  }

	  void Remap_2G06_2G05()
	  {
	  }

	  void Remap_2G06_1G06()
	  {
	  }

	  void Remap_2G06_1GFM()
	  {
	  }

	  void Remap_2G06_2GFM()
	  {
	  }

	  void Remap_2GFM_1G05()
	  {
	  }

	  void Remap_2GFM_2G05()
	  {
	  }

	  void Remap_2GFM_1G06()
	  {
	  }

	  void Remap_2GFM_2G06()
	  {
	  }

	  void Remap_2GFM_1GFM()
	  {
	  }

	  void Remap_1G05_2GFM()
	  {
	  }

	  void Remap_1G05_2G06()
	  {
	  }

	  void Remap_1G05_2G05()
	  {
	  }

	  void Remap_1G06_2GFM()
	  {
	  }

	  void Remap_1G06_2G06()
	  {
	  }

	  void Remap_1G06_2G05()
	  {
	  }

	  void Remap_1GFM_2GFM()
	  {
	  }

	  void Remap_1GFM_2G06()
	  {
	  }

	  void Remap_1GFM_2G05()
	  {
	  }
	  #endregion

	  void CleanOutputKit()
	  {
		// Builds an empty output for the current output radios, then drops the preview and
		// disables Save, so Save stays off until Convert runs for the new choice.
		ResizeOutputKit();
		picture06.Image = null;
		buttonSave.Enabled = false;
	  }

	  void radiog1k_CheckedChanged(object sender, System.EventArgs e)
	  {
		// A radio switch fires CheckedChanged on both the radio turning off and the one turning
		// on, so this reset runs twice for each change.
		CleanOutputKit();
	  }

	  void radiog2k_CheckedChanged(object sender, System.EventArgs e)
	  {
		CleanOutputKit();
	  }

	  /// <summary>
	  /// Save is enabled only after a conversion, so m_SourceFileName and m_OutputBitmap are set here. The
	  /// file is written as BMP whatever extension the user types.
	  /// </summary>
	  void buttonSave_Click(object sender, System.EventArgs e)
	  {
		SaveFileDialog sfd = new SaveFileDialog();
		// GetDirectoryName of the source path opens the dialog in the loaded kit's folder.
		sfd.InitialDirectory = System.IO.Path.GetDirectoryName(m_SourceFileName);
		sfd.Filter = "bitmap files (*.bmp)|*.bmp";
		sfd.FilterIndex = 1;
		sfd.Title = "Save FIFA 06 Kit";
		if(sfd.ShowDialog() == DialogResult.OK)
		{
		  m_OutputFileName = sfd.FileName;
		  m_OutputBitmap.Save(m_OutputFileName, System.Drawing.Imaging.ImageFormat.Bmp);
		}
	  }

	  void menuAbout_Click(object sender, System.EventArgs e)
	  {
		// Shows a fixed release text through Win32.MessageBox, passing 0 as its first and last
		// arguments, like the load error.
		Win32.MessageBox(0, "Release 1.2 by Paolo Verdi (from an idea of Gianni Neri)", "Kit Master 526", 0);
	  }

	  void EnableSelection()
	  {
		// Only a 256x512 source forces 1GK output and disables 2GK. The other sizes enable 2GK
		// again but leave the current choice. Forcing radiog1k fires its handler, which resets the
		// output.
		if ( radio256x512.Checked )
		{
		  checkFM06.Visible = false;
		  radiog1k.Checked = true;
		  radiog2k.Checked = false;
		  radiog2k.Enabled = false;
		}
		else if ( radio512x1024.Checked )
		{
		  checkFM06.Visible = false;
		  radiog2k.Enabled = true;
		}
		else if ( radio512x512.Checked )
		{
		  // FIFA 06 and FM 06 share this size, so the user has to tell them apart with the
		  // checkbox.
		  checkFM06.Visible = true;
		  radiog2k.Enabled = true;
		}
		else if ( radio768x768.Checked )
		{
		  checkFM06.Visible = true;
		  radiog2k.Enabled = true;
		}
	  }

	  void radio256x512_CheckedChanged(object sender, System.EventArgs e)
	  {
		// Only the two FIFA 2005 sizes set m_InputKit here, because they need no checkbox. This
		// handler also runs when the radio turns off, and buttonConvert_Click sets the value again
		// from the radios.
		m_InputKit = EKit.FIFA05_1GK;
		EnableSelection();
	  }

	  void radio512x1024_CheckedChanged(object sender, System.EventArgs e)
	  {
		m_InputKit = EKit.FIFA05_2GK;
		EnableSelection();
	  }

	  void radio512x512_CheckedChanged(object sender, System.EventArgs e)
	  {
		// The square sizes leave m_InputKit to buttonConvert_Click, which combines them with
		// checkFM06.
		EnableSelection();
	  }

	  void radio768x768_CheckedChanged(object sender, System.EventArgs e)
	  {
		EnableSelection();
	  }

	  void checkFM06_CheckedChanged(object sender, System.EventArgs e)
	  {
		// Toggling the checkbox leaves the output untouched; it only runs EnableSelection again.
		EnableSelection();
	  }

	  Rectangle ManicaCortaCapitano(EKit kit)
	  {
		// Each lookup returns a region's rectangle in one layout as (left, top, width, height).
		// FIFA 2005 2GK values are about double the 1GK ones (107x57 to 214x114). FIFA 06 and FM
		// 06 2GK values are 1.5 times the 1GK ones, rounded down (81 to 121, 72 to 108). The
		// default empty rectangle is reached only by values outside the six members.
		switch (kit)
		{
		  case EKit.FIFA05_1GK: return new Rectangle(0, 0, 107, 57);
		  // FM 06 and FIFA 06 put this region in different cells of the same grid: (0,328) against
		  // (0,72) for 1GK.
		  case EKit.FM06_1GK: return new Rectangle(0, 328, 81, 72);
		  case EKit.FIFA05_2GK: return new Rectangle(0, 0, 214, 114);
		  case EKit.FM06_2GK: return new Rectangle(0, 492, 121, 108);
		  case EKit.FIFA06_1GK: return new Rectangle(0, 72, 81, 72);
		  case EKit.FIFA06_2GK: return new Rectangle(0, 108, 121, 108);
		  default: return new Rectangle(0, 0, 0, 0);
		}			   
	  }

	  Rectangle ManicaLungaCapitano(EKit kit)
	  {
		switch (kit)
		{
		  case EKit.FIFA05_1GK: return new Rectangle(0, 123, 113, 40);
		  case EKit.FM06_1GK: return new Rectangle(0, 256, 81, 72);
		  case EKit.FIFA05_2GK: return new Rectangle(0, 246, 226, 79);
		  case EKit.FM06_2GK: return new Rectangle(0, 384, 121, 108);
		  // 2GK is 1.5 times 1GK here as well: top 328 becomes 492 and left 81 becomes 121.
		  case EKit.FIFA06_1GK: return new Rectangle(81, 328, 81, 72);
		  case EKit.FIFA06_2GK: return new Rectangle(121, 492, 121, 108);
		  default: return new Rectangle(0, 0, 0, 0);
		}			   
	  }

	  /// <summary>
	  /// This region has the same cell in FIFA 06 and FM 06 at both sizes, so a conversion between
	  /// those two games copies it pixel for pixel.
	  /// </summary>
	  Rectangle ManicaDestra(EKit kit)
	  {
		switch (kit)
		{
		  case EKit.FIFA05_1GK: return new Rectangle(0, 57, 107, 66);
		  case EKit.FM06_1GK: return new Rectangle(0, 0, 81, 72);
		  case EKit.FIFA05_2GK: return new Rectangle(0, 114, 214, 132);
		  case EKit.FM06_2GK: return new Rectangle(0, 0, 121, 108);
		  case EKit.FIFA06_1GK: return new Rectangle(0, 0, 81, 72);
		  case EKit.FIFA06_2GK: return new Rectangle(0, 0, 121, 108);
		  default: return new Rectangle(0, 0, 0, 0);
		}			   
	  }

	  Rectangle ManicaSinistra(EKit kit)
	  {
		switch (kit)
		{
		  case EKit.FIFA05_1GK: return new Rectangle(0, 249, 122, 59);
		  case EKit.FM06_1GK: return new Rectangle(0, 72, 81, 72);
		  case EKit.FIFA05_2GK: return new Rectangle(0, 498, 244, 117);
		  case EKit.FM06_2GK: return new Rectangle(0, 108, 121, 108);
		  case EKit.FIFA06_1GK: return new Rectangle(81, 256, 81, 72);
		  case EKit.FIFA06_2GK: return new Rectangle(121, 384, 121, 108);
		  default: return new Rectangle(0, 0, 0, 0);
		}			   
	  }

	  Rectangle ManicaDestraLunga(EKit kit)
	  {
		switch (kit)
		{
		  case EKit.FIFA05_1GK: return new Rectangle(0, 163, 113, 86);
		  case EKit.FM06_1GK: return new Rectangle(81, 256, 81, 72);
		  case EKit.FIFA05_2GK: return new Rectangle(0, 326, 226, 172);
		  case EKit.FM06_2GK: return new Rectangle(121, 384, 121, 108);
		  case EKit.FIFA06_1GK: return new Rectangle(81, 0, 81, 72);
		  case EKit.FIFA06_2GK: return new Rectangle(121, 0, 121, 108);
		  default: return new Rectangle(0, 0, 0, 0);
		}			   
	  }

	  Rectangle ManicaSinistraLunga(EKit kit)
	  {
		switch (kit)
		{
		  case EKit.FIFA05_1GK: return new Rectangle(180, 249, 75, 129);
		  case EKit.FM06_1GK: return new Rectangle(81, 328, 81, 72);
		  case EKit.FIFA05_2GK: return new Rectangle(359, 498, 152, 258);
		  case EKit.FM06_2GK: return new Rectangle(121, 492, 121, 108);
		  case EKit.FIFA06_1GK: return new Rectangle(81, 72, 81, 72);
		  case EKit.FIFA06_2GK: return new Rectangle(121, 108, 121, 108);
		  default: return new Rectangle(0, 0, 0, 0);
		}			   
	  }

	  /// <summary>
	  /// FIFA 06 and FM 06 share these rectangles, and the 2GK top of 216 is 144 times 1.5.
	  /// </summary>
	  Rectangle PantalonciniDestra(EKit kit)
	  {
		switch (kit)
		{
		  case EKit.FIFA05_1GK: return new Rectangle(113, 123, 142, 126);
		  case EKit.FM06_1GK: return new Rectangle(0, 144, 162, 112);
		  case EKit.FIFA05_2GK: return new Rectangle(226, 247, 285, 252);
		  case EKit.FM06_2GK: return new Rectangle(0, 216, 243, 168);
		  case EKit.FIFA06_1GK: return new Rectangle(0, 144, 162, 112);
		  case EKit.FIFA06_2GK: return new Rectangle(0, 216, 243, 168);
		  default: return new Rectangle(0, 0, 0, 0);
		}			   
	  }

	  Rectangle PantalonciniSinistra(EKit kit)
	  {
		switch (kit)
		{
		  case EKit.FIFA05_1GK: return new Rectangle(107, 0, 148, 123);
		  case EKit.FM06_1GK: return new Rectangle(0, 400, 162, 112);
		  case EKit.FIFA05_2GK: return new Rectangle(214, 0, 297, 246);
		  case EKit.FM06_2GK: return new Rectangle(0, 600, 243, 168);
		  case EKit.FIFA06_1GK: return new Rectangle(0, 400, 162, 112);
		  case EKit.FIFA06_2GK: return new Rectangle(0, 600, 243, 168);
		  default: return new Rectangle(0, 0, 0, 0);
		}			   
	  }

	  /// <summary>
	  /// The body panels fill the right part of the output: 350 of 512 columns for 1GK and 525 of
	  /// 768 for 2GK, after the 162- or 243-column strip of small regions.
	  /// </summary>
	  Rectangle RetroMaglia(EKit kit)
	  {
		switch (kit)
		{
		  case EKit.FIFA05_1GK: return new Rectangle(0, 308, 122, 71);
		  case EKit.FM06_1GK: return new Rectangle(162, 256, 350, 256);
		  case EKit.FIFA05_2GK: return new Rectangle(0, 616, 244, 141);
		  case EKit.FM06_2GK: return new Rectangle(243, 384, 525, 384);
		  case EKit.FIFA06_1GK: return new Rectangle(162, 256, 350, 256);
		  case EKit.FIFA06_2GK: return new Rectangle(243, 384, 525, 384);
		  default: return new Rectangle(0, 0, 0, 0);
		}			   
	  }

	  Rectangle FronteMaglia(EKit kit)
	  {
		switch (kit)
		{
		  // FIFA 2005 2GK is 511 wide here against 255 for 1GK, and 266 high against 132, so it is
		  // not exactly double.
		  case EKit.FIFA05_1GK: return new Rectangle(0, 379, 255, 132);
		  case EKit.FM06_1GK: return new Rectangle(162, 0, 350, 256);
		  case EKit.FIFA05_2GK: return new Rectangle(0, 757, 511, 266);
		  case EKit.FM06_2GK: return new Rectangle(243, 0, 525, 384);
		  case EKit.FIFA06_1GK: return new Rectangle(162, 0, 350, 256);
		  case EKit.FIFA06_2GK: return new Rectangle(243, 0, 525, 384);
		  default: return new Rectangle(0, 0, 0, 0);
		}			   
	  }

	  Rectangle CalzettoneSinistra(EKit kit)
	  {
		switch (kit)
		{
		  // The FIFA 2005 cells here are narrow, 56 wide for 1GK, and grow to 81 in the 1GK
		  // outputs, giving a scale of 56/81 ≈ 0.691.
		  case EKit.FIFA05_1GK: return new Rectangle(122, 249, 56, 67);
		  case EKit.FM06_1GK: return new Rectangle(81, 72, 81, 72);
		  case EKit.FIFA05_2GK: return new Rectangle(244, 498, 112, 133);
		  case EKit.FM06_2GK: return new Rectangle(121, 108, 121, 107);
		  case EKit.FIFA06_1GK: return new Rectangle(0, 256, 81, 72);
		  case EKit.FIFA06_2GK: return new Rectangle(0, 384, 121, 108);
		  default: return new Rectangle(0, 0, 0, 0);
		}			   
	  }

	  Rectangle CalzettoneDestra(EKit kit)
	  {
		switch (kit)
		{
		  // For FIFA 2005, this cell sits directly under CalzettoneSinistra: its top 316 equals
		  // 249 + 67, and the 2GK top 631 equals 498 + 133.
		  case EKit.FIFA05_1GK: return new Rectangle(122, 316, 56, 62);
		  case EKit.FM06_1GK: return new Rectangle(81, 0, 81, 72);
		  case EKit.FIFA05_2GK: return new Rectangle(244, 631, 112, 125);
		  case EKit.FM06_2GK: return new Rectangle(121, 0, 121, 107);
		  case EKit.FIFA06_1GK: return new Rectangle(0, 328, 81, 72);
		  case EKit.FIFA06_2GK: return new Rectangle(0, 492, 121, 108);
		  default: return new Rectangle(0, 0, 0, 0);
		}			   
	  }
	  #endregion

	  void radioFIFA05_CheckedChanged(object sender, System.EventArgs e)
	  {
		 // Switching the output game resets the output as the goalkeeper radios do; the source kit
		 // and m_InputKit are kept.
		 CleanOutputKit(); 
	  }

	  void radioFIFA06_CheckedChanged(object sender, System.EventArgs e)
	  {
		CleanOutputKit();
	  }

	  void radioFM06_CheckedChanged(object sender, System.EventArgs e)
	  {
		CleanOutputKit();
	  }
	}
}
