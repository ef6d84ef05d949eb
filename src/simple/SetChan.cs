/*
 * Lets the user pick the capture card's video source type and one of eight input channels. Each
 * choice goes straight to the device through MVAPI.MV_SetDeviceParameter on MainForm.CurDevice as
 * soon as a radio button changes. The constructor's default selections are sent the same way, so
 * opening the form already sends source 0 and channel 0. OK and Cancel only close the form;
 * nothing is collected or applied then.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace simple
{
	public class SetChan : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBox_SrcChan;
		private System.Windows.Forms.RadioButton radioButton_Comp;
		private System.Windows.Forms.RadioButton radioButton_SVideo;
		/// <summary>
		/// Each group box holds its own radio buttons, so a source choice and a channel choice are
		/// exclusive only within their own group.
		/// </summary>
		private System.Windows.Forms.GroupBox groupBox_ChooseChan;
		private System.Windows.Forms.RadioButton radioButton_Chan0;
		private System.Windows.Forms.RadioButton radioButton_Chan1;
		private System.Windows.Forms.RadioButton radioButton_Chan2;
		private System.Windows.Forms.RadioButton radioButton_Chan6;
		private System.Windows.Forms.RadioButton radioButton_Chan7;
		private System.Windows.Forms.RadioButton radioButton_Chan5;
		private System.Windows.Forms.RadioButton radioButton_Chan4;
		private System.Windows.Forms.RadioButton radioButton_Chan3;
		private System.Windows.Forms.Button button_ChanOK;
		private System.Windows.Forms.Button button_ChanCancel;
		
		private System.ComponentModel.Container components = null;

		public SetChan()
		{
			// Must come first: it creates the buttons and wires their CheckedChanged handlers, so
			// the Checked assignments below each send a parameter to the device.
			InitializeComponent();
			//默认使用“复合视频输入”
			this.radioButton_Comp.Checked = true;
            //通道0
            this.radioButton_Chan0.Checked = true;
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// InitializeComponent never assigns components, so it stays null and only base.Dispose
			// releases the controls.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// 设计器支持所需的方法 - 不要使用代码编辑器修改
		/// 此方法的内容。
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox_SrcChan = new System.Windows.Forms.GroupBox();
			this.radioButton_SVideo = new System.Windows.Forms.RadioButton();
			this.radioButton_Comp = new System.Windows.Forms.RadioButton();
			this.groupBox_ChooseChan = new System.Windows.Forms.GroupBox();
			this.radioButton_Chan5 = new System.Windows.Forms.RadioButton();
			this.radioButton_Chan4 = new System.Windows.Forms.RadioButton();
			this.radioButton_Chan3 = new System.Windows.Forms.RadioButton();
			this.radioButton_Chan7 = new System.Windows.Forms.RadioButton();
			this.radioButton_Chan6 = new System.Windows.Forms.RadioButton();
			this.radioButton_Chan2 = new System.Windows.Forms.RadioButton();
			this.radioButton_Chan1 = new System.Windows.Forms.RadioButton();
			this.radioButton_Chan0 = new System.Windows.Forms.RadioButton();
			this.button_ChanOK = new System.Windows.Forms.Button();
			this.button_ChanCancel = new System.Windows.Forms.Button();
			this.groupBox_SrcChan.SuspendLayout();
			this.groupBox_ChooseChan.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox_SrcChan
			// 
			this.groupBox_SrcChan.Controls.AddRange(new System.Windows.Forms.Control[] {
																						   this.radioButton_SVideo,
																						   this.radioButton_Comp});
			this.groupBox_SrcChan.Location = new System.Drawing.Point(8, 16);
			this.groupBox_SrcChan.Name = "groupBox_SrcChan";
			this.groupBox_SrcChan.Size = new System.Drawing.Size(360, 48);
			this.groupBox_SrcChan.TabIndex = 0;
			this.groupBox_SrcChan.TabStop = false;
			this.groupBox_SrcChan.Text = "视频源选择";
			// 
			// radioButton_SVideo
			// 
			this.radioButton_SVideo.Location = new System.Drawing.Point(208, 16);
			this.radioButton_SVideo.Name = "radioButton_SVideo";
			this.radioButton_SVideo.TabIndex = 1;
			this.radioButton_SVideo.Text = "S-Video输入";
			this.radioButton_SVideo.CheckedChanged += new System.EventHandler(this.radioButton_SVideo_CheckedChanged);
			// 
			// radioButton_Comp
			// 
			this.radioButton_Comp.Location = new System.Drawing.Point(32, 16);
			this.radioButton_Comp.Name = "radioButton_Comp";
			this.radioButton_Comp.TabIndex = 0;
			this.radioButton_Comp.Text = "复合视频输入";
			this.radioButton_Comp.CheckedChanged += new System.EventHandler(this.radioButton_Comp_CheckedChanged);
			// 
			// groupBox_ChooseChan
			// 
			this.groupBox_ChooseChan.Controls.AddRange(new System.Windows.Forms.Control[] {
																							  this.radioButton_Chan5,
																							  this.radioButton_Chan4,
																							  this.radioButton_Chan3,
																							  this.radioButton_Chan7,
																							  this.radioButton_Chan6,
																							  this.radioButton_Chan2,
																							  this.radioButton_Chan1,
																							  this.radioButton_Chan0});
			this.groupBox_ChooseChan.Location = new System.Drawing.Point(8, 80);
			this.groupBox_ChooseChan.Name = "groupBox_ChooseChan";
			this.groupBox_ChooseChan.Size = new System.Drawing.Size(360, 136);
			this.groupBox_ChooseChan.TabIndex = 1;
			this.groupBox_ChooseChan.TabStop = false;
			this.groupBox_ChooseChan.Text = "视频通道选择";
			// 
			// radioButton_Chan5
			// 
			this.radioButton_Chan5.Location = new System.Drawing.Point(264, 64);
			this.radioButton_Chan5.Name = "radioButton_Chan5";
			this.radioButton_Chan5.TabIndex = 10;
			this.radioButton_Chan5.Text = "视频输入5";
			this.radioButton_Chan5.CheckedChanged += new System.EventHandler(this.radioButton_Chan5_CheckedChanged);
			// 
			// radioButton_Chan4
			// 
			this.radioButton_Chan4.Location = new System.Drawing.Point(144, 64);
			this.radioButton_Chan4.Name = "radioButton_Chan4";
			this.radioButton_Chan4.TabIndex = 9;
			this.radioButton_Chan4.Text = "视频输入4";
			this.radioButton_Chan4.CheckedChanged += new System.EventHandler(this.radioButton_Chan4_CheckedChanged);
			// 
			// radioButton_Chan3
			// 
			this.radioButton_Chan3.Location = new System.Drawing.Point(24, 64);
			this.radioButton_Chan3.Name = "radioButton_Chan3";
			this.radioButton_Chan3.TabIndex = 8;
			this.radioButton_Chan3.Text = "视频输入3";
			this.radioButton_Chan3.CheckedChanged += new System.EventHandler(this.radioButton_Chan3_CheckedChanged);
			// 
			// radioButton_Chan7
			// 
			this.radioButton_Chan7.Location = new System.Drawing.Point(144, 96);
			this.radioButton_Chan7.Name = "radioButton_Chan7";
			this.radioButton_Chan7.TabIndex = 7;
			this.radioButton_Chan7.Text = "视频输入7";
			this.radioButton_Chan7.CheckedChanged += new System.EventHandler(this.radioButton_Chan7_CheckedChanged);
			// 
			// radioButton_Chan6
			// 
			this.radioButton_Chan6.Location = new System.Drawing.Point(24, 96);
			this.radioButton_Chan6.Name = "radioButton_Chan6";
			this.radioButton_Chan6.TabIndex = 6;
			this.radioButton_Chan6.Text = "视频输入6";
			this.radioButton_Chan6.CheckedChanged += new System.EventHandler(this.radioButton_Chan6_CheckedChanged);
			// 
			// radioButton_Chan2
			// 
			this.radioButton_Chan2.Location = new System.Drawing.Point(264, 32);
			this.radioButton_Chan2.Name = "radioButton_Chan2";
			this.radioButton_Chan2.TabIndex = 2;
			this.radioButton_Chan2.Text = "视频输入2";
			this.radioButton_Chan2.CheckedChanged += new System.EventHandler(this.radioButton_Chan2_CheckedChanged);
			// 
			// radioButton_Chan1
			// 
			this.radioButton_Chan1.Location = new System.Drawing.Point(144, 32);
			this.radioButton_Chan1.Name = "radioButton_Chan1";
			this.radioButton_Chan1.TabIndex = 1;
			this.radioButton_Chan1.Text = "视频输入1";
			this.radioButton_Chan1.CheckedChanged += new System.EventHandler(this.radioButton_Chan1_CheckedChanged);
			// 
			// radioButton_Chan0
			// 
			this.radioButton_Chan0.Location = new System.Drawing.Point(24, 32);
			this.radioButton_Chan0.Name = "radioButton_Chan0";
			this.radioButton_Chan0.TabIndex = 0;
			this.radioButton_Chan0.Text = "视频输入0";
			this.radioButton_Chan0.CheckedChanged += new System.EventHandler(this.radioButton_Chan0_CheckedChanged);
			// 
			// button_ChanOK
			// 
			this.button_ChanOK.Location = new System.Drawing.Point(48, 224);
			this.button_ChanOK.Name = "button_ChanOK";
			this.button_ChanOK.Size = new System.Drawing.Size(88, 24);
			this.button_ChanOK.TabIndex = 2;
			this.button_ChanOK.Text = "确定";
			this.button_ChanOK.Click += new System.EventHandler(this.button_ChanOK_Click);
			// 
			// button_ChanCancel
			// 
			this.button_ChanCancel.Location = new System.Drawing.Point(224, 224);
			this.button_ChanCancel.Name = "button_ChanCancel";
			this.button_ChanCancel.Size = new System.Drawing.Size(88, 24);
			this.button_ChanCancel.TabIndex = 3;
			this.button_ChanCancel.Text = "取消";
			this.button_ChanCancel.Click += new System.EventHandler(this.button_ChanCancel_Click);
			// 
			// SetChan
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(384, 261);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.button_ChanCancel,
																		  this.button_ChanOK,
																		  this.groupBox_ChooseChan,
																		  this.groupBox_SrcChan});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetChan";
			this.Text = "通道选择";
			this.groupBox_SrcChan.ResumeLayout(false);
			this.groupBox_ChooseChan.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// CheckedChanged fires when a button becomes checked and also when it becomes unchecked;
		/// the handler does not read Checked, so either case sends its value.
		/// </summary>
		private void radioButton_Comp_CheckedChanged(object sender, System.EventArgs e)
		{
            //设置采集卡视频源类型：0：复合  1：S端子
            MVAPI.MV_SetDeviceParameter(MainForm.CurDevice,13,0); 						
		}

		private void radioButton_SVideo_CheckedChanged(object sender, System.EventArgs e)
		{
            //设置采集卡视频源类型：0：复合  1：S端子
            MVAPI.MV_SetDeviceParameter(MainForm.CurDevice,13,1);							
		}

		/// <summary>
		/// Each channel handler sends parameter 14 with its own button index, 0 through 7, matching
		/// the button's label.
		/// </summary>
		private void radioButton_Chan0_CheckedChanged(object sender, System.EventArgs e)
		{
			MVAPI.MV_SetDeviceParameter(MainForm.CurDevice,14,0); 							
		}

		private void radioButton_Chan1_CheckedChanged(object sender, System.EventArgs e)
		{
			MVAPI.MV_SetDeviceParameter(MainForm.CurDevice,14,1); 							
		}

		private void radioButton_Chan2_CheckedChanged(object sender, System.EventArgs e)
		{
			MVAPI.MV_SetDeviceParameter(MainForm.CurDevice,14,2); 							
		}

		private void radioButton_Chan3_CheckedChanged(object sender, System.EventArgs e)
		{
			MVAPI.MV_SetDeviceParameter(MainForm.CurDevice,14,3); 							
		}

		private void radioButton_Chan4_CheckedChanged(object sender, System.EventArgs e)
		{
			MVAPI.MV_SetDeviceParameter(MainForm.CurDevice,14,4); 							
		}

		private void radioButton_Chan5_CheckedChanged(object sender, System.EventArgs e)
		{
			MVAPI.MV_SetDeviceParameter(MainForm.CurDevice,14,5); 							
		}

		private void radioButton_Chan6_CheckedChanged(object sender, System.EventArgs e)
		{
			MVAPI.MV_SetDeviceParameter(MainForm.CurDevice,14,6); 							
		}

		private void radioButton_Chan7_CheckedChanged(object sender, System.EventArgs e)
		{
			MVAPI.MV_SetDeviceParameter(MainForm.CurDevice,14,7); 							
		}

		/// <summary>
		/// Choices reached the device when they were clicked, so OK and Cancel both just close and
		/// neither reverts anything.
		/// </summary>
		private void button_ChanOK_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void button_ChanCancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}
	}
}
