/*
 * The program's main window and start. Its menu has one item for each settings dialog, and each
 * item opens that dialog modally on the card in use, CurDevice.
 */
using System;
using System.Windows.Forms;

namespace simple
{
	public class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// The capture card that the dialogs read and write: 0, the first card.
		/// </summary>
		public static int CurDevice = 0;

		private System.Windows.Forms.MainMenu mainMenu1;
		private System.Windows.Forms.MenuItem menuItem_CapWin;
		private System.Windows.Forms.MenuItem menuItem_Chan;
		private System.Windows.Forms.MenuItem menuItem_Color;

		public MainForm()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.mainMenu1 = new System.Windows.Forms.MainMenu();
			this.menuItem_CapWin = new System.Windows.Forms.MenuItem();
			this.menuItem_Chan = new System.Windows.Forms.MenuItem();
			this.menuItem_Color = new System.Windows.Forms.MenuItem();
			// 
			// mainMenu1
			// 
			this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					  this.menuItem_CapWin,
																					  this.menuItem_Chan,
																					  this.menuItem_Color});
			// 
			// menuItem_CapWin
			// 
			this.menuItem_CapWin.Index = 0;
			this.menuItem_CapWin.Text = "采集窗口设置";
			this.menuItem_CapWin.Click += new System.EventHandler(this.menuItem_CapWin_Click);
			// 
			// menuItem_Chan
			// 
			this.menuItem_Chan.Index = 1;
			this.menuItem_Chan.Text = "通道选择";
			this.menuItem_Chan.Click += new System.EventHandler(this.menuItem_Chan_Click);
			// 
			// menuItem_Color
			// 
			this.menuItem_Color.Index = 2;
			this.menuItem_Color.Text = "颜色调节";
			this.menuItem_Color.Click += new System.EventHandler(this.menuItem_Color_Click);
			// 
			// MainForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(480, 320);
			this.Menu = this.mainMenu1;
			this.Name = "MainForm";
			this.Text = "simple";
		}

		[STAThread]
		static void Main()
		{
			Application.Run(new MainForm());
		}

		private void menuItem_CapWin_Click(object sender, System.EventArgs e)
		{
			using (SetCapWin dlg = new SetCapWin())
				dlg.ShowDialog(this);
		}

		private void menuItem_Chan_Click(object sender, System.EventArgs e)
		{
			using (SetChan dlg = new SetChan())
				dlg.ShowDialog(this);
		}

		private void menuItem_Color_Click(object sender, System.EventArgs e)
		{
			using (SetColor dlg = new SetColor())
				dlg.ShowDialog(this);
		}
	}
}
