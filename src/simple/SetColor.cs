/*
 * Shows five picture settings of the capture card on 0–255 sliders and writes each slider move to
 * the device at once. The constructor reads each value with MV_GetDeviceParameter into its slider
 * and the number label beside it. Each Scroll handler sends the slider value with
 * MV_SetDeviceParameter under the same parameter id it was read from, then updates the label. The
 * form keeps no copy of the settings, so closing it saves or undoes nothing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace simple
{
	public class SetColor : System.Windows.Forms.Form
	{
		private System.Windows.Forms.GroupBox groupBoxColorAdjust;
		private System.Windows.Forms.TrackBar trackBarLuminance;
		private System.Windows.Forms.TrackBar trackBarContrast;
		private System.Windows.Forms.TrackBar trackBarChroma;
		private System.Windows.Forms.TrackBar trackBarHue;
		private System.Windows.Forms.TrackBar trackBarSaturation;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lumVal;
		private System.Windows.Forms.Label satVal;
		private System.Windows.Forms.Label conVal;
		private System.Windows.Forms.Label chrVal;
		private System.Windows.Forms.Label hueVal;
		private System.Windows.Forms.Button buttonClose;
		
		private System.ComponentModel.Container components = null;

		public SetColor()
		{
			InitializeComponent();
            // InitializeComponent must run first, since it creates the sliders and raises their
            // Maximum to 255. Setting Value here does not raise Scroll, so opening the form sends
            // nothing back to the device.
            int val;
			//亮度
			val = MVAPI.MV_GetDeviceParameter(MainForm.CurDevice,15);
			trackBarLuminance.Value = val;
			lumVal.Text = val.ToString();
			//对比度
			val = MVAPI.MV_GetDeviceParameter(MainForm.CurDevice,19);
			trackBarContrast.Value = val;
			conVal.Text = val.ToString();
			//色度
			val = MVAPI.MV_GetDeviceParameter(MainForm.CurDevice,16);
            // A negative reading such as -1 is shown as 0, because the slider accepts only 0 to
            // 255 and throws on a value outside that range.
            if (val < 0)
                val = 0;
			trackBarChroma.Value = val;
			chrVal.Text = val.ToString();
			//色调
			val = MVAPI.MV_GetDeviceParameter(MainForm.CurDevice,18);
			trackBarHue.Value = val;
			hueVal.Text = val.ToString();
			//饱和度
			val = MVAPI.MV_GetDeviceParameter(MainForm.CurDevice,17);
			trackBarSaturation.Value = val;
			satVal.Text = val.ToString();
		}

		/// <summary>
		/// 清理所有正在使用的资源。
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is never assigned, so this check always skips and only base.Dispose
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
			this.groupBoxColorAdjust = new System.Windows.Forms.GroupBox();
			this.hueVal = new System.Windows.Forms.Label();
			this.chrVal = new System.Windows.Forms.Label();
			this.conVal = new System.Windows.Forms.Label();
			this.satVal = new System.Windows.Forms.Label();
			this.lumVal = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.trackBarSaturation = new System.Windows.Forms.TrackBar();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.trackBarHue = new System.Windows.Forms.TrackBar();
			this.trackBarChroma = new System.Windows.Forms.TrackBar();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.trackBarContrast = new System.Windows.Forms.TrackBar();
			this.trackBarLuminance = new System.Windows.Forms.TrackBar();
			this.buttonClose = new System.Windows.Forms.Button();
			this.groupBoxColorAdjust.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarSaturation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarHue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarChroma)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarContrast)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarLuminance)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBoxColorAdjust
			// 
			this.groupBoxColorAdjust.Controls.AddRange(new System.Windows.Forms.Control[] {
																							  this.hueVal,
																							  this.chrVal,
																							  this.conVal,
																							  this.satVal,
																							  this.lumVal,
																							  this.label5,
																							  this.trackBarSaturation,
																							  this.label4,
																							  this.label3,
																							  this.trackBarHue,
																							  this.trackBarChroma,
																							  this.label2,
																							  this.label1,
																							  this.trackBarContrast,
																							  this.trackBarLuminance});
			this.groupBoxColorAdjust.Location = new System.Drawing.Point(8, 8);
			this.groupBoxColorAdjust.Name = "groupBoxColorAdjust";
			this.groupBoxColorAdjust.Size = new System.Drawing.Size(320, 264);
			this.groupBoxColorAdjust.TabIndex = 1;
			this.groupBoxColorAdjust.TabStop = false;
			this.groupBoxColorAdjust.Text = "颜色调节";
			// 
			// hueVal
			// 
			this.hueVal.Location = new System.Drawing.Point(288, 176);
			this.hueVal.Name = "hueVal";
			this.hueVal.Size = new System.Drawing.Size(24, 16);
			this.hueVal.TabIndex = 15;
			// 
			// chrVal
			// 
			this.chrVal.Location = new System.Drawing.Point(280, 128);
			this.chrVal.Name = "chrVal";
			this.chrVal.Size = new System.Drawing.Size(24, 16);
			this.chrVal.TabIndex = 14;
			// 
			// conVal
			// 
			this.conVal.Location = new System.Drawing.Point(288, 80);
			this.conVal.Name = "conVal";
			this.conVal.Size = new System.Drawing.Size(24, 16);
			this.conVal.TabIndex = 13;
			// 
			// satVal
			// 
			this.satVal.Location = new System.Drawing.Point(288, 224);
			this.satVal.Name = "satVal";
			this.satVal.Size = new System.Drawing.Size(24, 16);
			this.satVal.TabIndex = 12;
			// 
			// lumVal
			// 
			this.lumVal.Location = new System.Drawing.Point(288, 32);
			this.lumVal.Name = "lumVal";
			this.lumVal.Size = new System.Drawing.Size(24, 16);
			this.lumVal.TabIndex = 11;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(16, 224);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(56, 24);
			this.label5.TabIndex = 10;
			this.label5.Text = "饱和度值";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// trackBarSaturation
			// 
			this.trackBarSaturation.Location = new System.Drawing.Point(80, 216);
			this.trackBarSaturation.Maximum = 255;
			this.trackBarSaturation.Name = "trackBarSaturation";
			this.trackBarSaturation.Size = new System.Drawing.Size(200, 45);
			this.trackBarSaturation.TabIndex = 8;
			this.trackBarSaturation.TickFrequency = 20;
			this.trackBarSaturation.Scroll += new System.EventHandler(this.trackBarSaturation_Scroll);
			// 
			// label4
			// 
			this.label4.Location = new System.Drawing.Point(16, 176);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(56, 24);
			this.label4.TabIndex = 7;
			this.label4.Text = "色调值";
			this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(16, 128);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(56, 24);
			this.label3.TabIndex = 6;
			this.label3.Text = "色度值";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// trackBarHue
			// 
			this.trackBarHue.Location = new System.Drawing.Point(80, 168);
			this.trackBarHue.Maximum = 255;
			this.trackBarHue.Name = "trackBarHue";
			this.trackBarHue.Size = new System.Drawing.Size(200, 45);
			this.trackBarHue.TabIndex = 5;
			this.trackBarHue.TickFrequency = 20;
			this.trackBarHue.Scroll += new System.EventHandler(this.trackBarHue_Scroll);
			// 
			// trackBarChroma
			// 
			this.trackBarChroma.Maximum = 255;
			this.trackBarChroma.Location = new System.Drawing.Point(80, 120);
			this.trackBarChroma.Name = "trackBarChroma";
			this.trackBarChroma.Size = new System.Drawing.Size(200, 45);
			this.trackBarChroma.TabIndex = 4;
			this.trackBarChroma.TickFrequency = 20;
			this.trackBarChroma.Scroll += new System.EventHandler(this.trackBarChroma_Scroll);
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(16, 80);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(56, 24);
			this.label2.TabIndex = 3;
			this.label2.Text = "对比度值";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(16, 32);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(56, 24);
			this.label1.TabIndex = 2;
			this.label1.Text = "亮度值";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// trackBarContrast
			// 
			this.trackBarContrast.Location = new System.Drawing.Point(80, 72);
			this.trackBarContrast.Maximum = 255;
			this.trackBarContrast.Name = "trackBarContrast";
			this.trackBarContrast.Size = new System.Drawing.Size(200, 45);
			this.trackBarContrast.TabIndex = 1;
			this.trackBarContrast.TickFrequency = 20;
			this.trackBarContrast.Scroll += new System.EventHandler(this.trackBarContrast_Scroll);
			// 
			// trackBarLuminance
			// 
			this.trackBarLuminance.Location = new System.Drawing.Point(80, 24);
			this.trackBarLuminance.Maximum = 255;
			this.trackBarLuminance.Name = "trackBarLuminance";
			this.trackBarLuminance.Size = new System.Drawing.Size(200, 45);
			this.trackBarLuminance.TabIndex = 0;
			this.trackBarLuminance.Tag = "";
			this.trackBarLuminance.TickFrequency = 20;
			this.trackBarLuminance.Scroll += new System.EventHandler(this.trackBarLuminance_Scroll);
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(104, 280);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(104, 24);
			this.buttonClose.TabIndex = 3;
			this.buttonClose.Text = "关  闭";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// SetColor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(336, 309);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.buttonClose,
																		  this.groupBoxColorAdjust});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetColor";
			this.Text = "图像颜色控制窗口";
			this.Load += new System.EventHandler(this.SetColor_Load);
			this.groupBoxColorAdjust.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBarSaturation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarHue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarChroma)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarContrast)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarLuminance)).EndInit();
			this.ResumeLayout(false);

		}

		private void trackBarLuminance_Scroll(object sender, System.EventArgs e)
		{
            //亮度
            int val = trackBarLuminance.Value;
            // The slider holds 0 to 255, so the cast to UInt32 keeps the number; 128 is sent as
            // 128.
            MVAPI.MV_SetDeviceParameter(MainForm.CurDevice, 15, (System.UInt32)val);
			lumVal.Text = val.ToString();
		}

		private void trackBarContrast_Scroll(object sender, System.EventArgs e)
		{
            //对比度
            int val = trackBarContrast.Value;
            // The constructor reads contrast under id 19 too; the read and write ids must stay the
            // same.
            MVAPI.MV_SetDeviceParameter(MainForm.CurDevice, 19, (System.UInt32)val);
            conVal.Text = val.ToString();
        }

		private void trackBarChroma_Scroll(object sender, System.EventArgs e)
		{
            //色度
            int val = trackBarChroma.Value;
            MVAPI.MV_SetDeviceParameter(MainForm.CurDevice, 16, (System.UInt32)val);
            chrVal.Text = val.ToString();
        }

		private void trackBarHue_Scroll(object sender, System.EventArgs e)
		{
            //色调
            int val = trackBarHue.Value;
            MVAPI.MV_SetDeviceParameter(MainForm.CurDevice, 18, (System.UInt32)val);
            hueVal.Text = val.ToString();
        }

		private void trackBarSaturation_Scroll(object sender, System.EventArgs e)
		{
            //饱和度
            int val = trackBarSaturation.Value;
            MVAPI.MV_SetDeviceParameter(MainForm.CurDevice, 17, (System.UInt32)val);
            satVal.Text = val.ToString();
        }

		/// <summary>
		/// buttonClose is also the form's CancelButton, so pressing Esc runs this handler as well.
		/// </summary>
		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private void SetColor_Load(object sender, System.EventArgs e)
		{
		}
	}
}
