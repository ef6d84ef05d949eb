/*
 * A dialog that reads capture size, capture offsets, horizontal total and display window size and
 * position from MainForm.CurDevice through numbered MVAPI parameters, shows them, and writes edits
 * back under the same numbers. Spinner edits reach the device at once through their ValueChanged
 * handlers. Sizes typed into the text boxes are parsed and written only by the confirm button,
 * which also re-sends the display position. Cancelling only closes the form, so offsets changed
 * before cancelling stay on the device.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace simple
{
 	/// <summary>
	/// Summary description for SetCapWin.
	/// </summary>
	public class SetCapWin : System.Windows.Forms.Form
	{
        /// <summary>
        /// Public fields that mirror the device values, first as read in the constructor and then
        /// as last written; they stay readable after the form closes.
        /// </summary>
        public int lCapWidth;
        public int lCapHeight;

        public int lXShift;
        public int lYShift;
        public int lHTotal;

        public int lDspHeight;
        public int lDspWidth;
        public int lDspX;
        public int lDspY;

		private System.Windows.Forms.GroupBox groupBoxCap;
		private System.Windows.Forms.GroupBox groupBoxDsp;
		private System.Windows.Forms.TextBox textBoxCapWid;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBoxCapHei;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox textBoxDspWid;
		private System.Windows.Forms.TextBox textBoxDspHei;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.GroupBox groupBoxCapOffset;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.NumericUpDown numericUpDownCapX;
		private System.Windows.Forms.NumericUpDown numericUpDownCapY;
		private System.Windows.Forms.NumericUpDown numericUpDownDspX;
		private System.Windows.Forms.NumericUpDown numericUpDownDspY;
        private System.Windows.Forms.NumericUpDown numericUpDownCapHTotal;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SetCapWin()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//初始化采集起始位置方式
			numericUpDownCapX.Minimum = 0;
			// Ranges are set before any Value is assigned below, because NumericUpDown throws
			// ArgumentOutOfRangeException for a value outside Minimum..Maximum. A device value of
			// 769, for example, would make the constructor throw.
			numericUpDownCapX.Maximum = 768;
			numericUpDownCapY.Minimum = 0;
			numericUpDownCapY.Maximum = 768;
            // Stays hidden unless the device reports a horizontal total other than -1.
            numericUpDownCapHTotal.Visible = false;
            numericUpDownCapHTotal.Minimum = 0;
            numericUpDownCapHTotal.Maximum = 2048;

			//初始化显示起始位置方式
			numericUpDownDspX.Minimum = 0;
			numericUpDownDspX.Maximum = 768;
			numericUpDownDspY.Minimum = 0;
			numericUpDownDspY.Maximum = 768;

            // Each number selects one device parameter, and the handlers below write back under
            // the same numbers, for example 26 for the value read into lXShift.
            lXShift = MVAPI.MV_GetDeviceParameter(MainForm.CurDevice, 26);
            lYShift = MVAPI.MV_GetDeviceParameter(MainForm.CurDevice, 27);
            lCapHeight = MVAPI.MV_GetDeviceParameter(MainForm.CurDevice, 30);
            lCapWidth = MVAPI.MV_GetDeviceParameter(MainForm.CurDevice, 31);
            lHTotal = MVAPI.MV_GetDeviceParameter(MainForm.CurDevice, 33);

            lDspX = MVAPI.MV_GetDeviceParameter(MainForm.CurDevice, 9);
            lDspY = MVAPI.MV_GetDeviceParameter(MainForm.CurDevice, 8);
            lDspWidth = MVAPI.MV_GetDeviceParameter(MainForm.CurDevice, 11);
            lDspHeight = MVAPI.MV_GetDeviceParameter(MainForm.CurDevice, 10);  
           
			this.textBoxCapWid.Text = this.lCapWidth.ToString();
			this.textBoxCapHei.Text = this.lCapHeight.ToString();
			this.textBoxDspWid.Text = this.lDspWidth.ToString();
			this.textBoxDspHei.Text = this.lDspHeight.ToString();

            // These assignments run after the fields are loaded. Setting Value raises ValueChanged
            // when it differs from the control's current value (0 after InitializeComponent), so
            // every nonzero value read here is at once written back to the device by the handlers.
            this.numericUpDownCapX.Value = this.lXShift;
            this.numericUpDownCapY.Value = this.lYShift;
            this.numericUpDownDspX.Value = this.lDspX;
            this.numericUpDownDspY.Value = this.lDspY;

            // -1 is taken as the device having no horizontal total, so the spinner stays hidden
            // and is never given a value.
            if (lHTotal != -1)
            {
                this.numericUpDownCapHTotal.Visible = true;
                this.numericUpDownCapHTotal.Value = this.lHTotal;
            }
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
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
			this.groupBoxCap = new System.Windows.Forms.GroupBox();
			this.textBoxCapHei = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBoxDsp = new System.Windows.Forms.GroupBox();
			this.textBoxDspWid = new System.Windows.Forms.TextBox();
			this.textBoxDspHei = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.textBoxCapWid = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBoxCapOffset = new System.Windows.Forms.GroupBox();
            this.numericUpDownCapHTotal = new System.Windows.Forms.NumericUpDown();
            this.label9 = new System.Windows.Forms.Label();
			this.numericUpDownCapY = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownCapX = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.numericUpDownDspX = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownDspY = new System.Windows.Forms.NumericUpDown();
            this.label7 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.groupBoxCap.SuspendLayout();
            this.groupBoxDsp.SuspendLayout();
            this.groupBoxCapOffset.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCapHTotal)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCapY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCapX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDspX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownDspY)).BeginInit();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();

            this.groupBoxCap.Controls.Add(this.textBoxCapHei);
            this.groupBoxCap.Controls.Add(this.label1);
            this.groupBoxCap.Location = new System.Drawing.Point(16, 24);
            this.groupBoxCap.Name = "groupBoxCap";
            this.groupBoxCap.Size = new System.Drawing.Size(208, 96);
            this.groupBoxCap.TabIndex = 0;
            this.groupBoxCap.TabStop = false;
            this.groupBoxCap.Text = "采集图像大小（单位：像素）";

            this.textBoxCapHei.Location = new System.Drawing.Point(120, 64);
            this.textBoxCapHei.Name = "textBoxCapHei";
            this.textBoxCapHei.Size = new System.Drawing.Size(64, 21);
            this.textBoxCapHei.TabIndex = 4;
            this.textBoxCapHei.Text = "";

            this.label1.Location = new System.Drawing.Point(16, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(104, 24);
            this.label1.TabIndex = 3;
            this.label1.Text = "采集图像高度：";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.groupBoxDsp.Controls.Add(this.textBoxDspWid);
            this.groupBoxDsp.Controls.Add(this.textBoxDspHei);
            this.groupBoxDsp.Controls.Add(this.label2);
            this.groupBoxDsp.Controls.Add(this.label4);
            this.groupBoxDsp.Location = new System.Drawing.Point(256, 24);
            this.groupBoxDsp.Name = "groupBoxDsp";
            this.groupBoxDsp.Size = new System.Drawing.Size(208, 96);
            this.groupBoxDsp.TabIndex = 1;
            this.groupBoxDsp.TabStop = false;
            this.groupBoxDsp.Text = "显示窗口大小（单位：像素）";

            this.textBoxDspWid.Location = new System.Drawing.Point(120, 24);
            this.textBoxDspWid.Name = "textBoxDspWid";
            this.textBoxDspWid.Size = new System.Drawing.Size(64, 21);
            this.textBoxDspWid.TabIndex = 7;
            this.textBoxDspWid.Text = "";

            this.textBoxDspHei.Location = new System.Drawing.Point(120, 64);
            this.textBoxDspHei.Name = "textBoxDspHei";
            this.textBoxDspHei.Size = new System.Drawing.Size(64, 21);
            this.textBoxDspHei.TabIndex = 8;
            this.textBoxDspHei.Text = "";

            this.label2.Location = new System.Drawing.Point(16, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(104, 24);
            this.label2.TabIndex = 5;
            this.label2.Text = "显示窗口宽度：";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.label4.Location = new System.Drawing.Point(16, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(104, 24);
            this.label4.TabIndex = 6;
            this.label4.Text = "显示窗口高度：";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.textBoxCapWid.Location = new System.Drawing.Point(136, 48);
			this.textBoxCapWid.Name = "textBoxCapWid";
			this.textBoxCapWid.Size = new System.Drawing.Size(64, 21);
			this.textBoxCapWid.TabIndex = 4;
			this.textBoxCapWid.Text = "";

			this.label3.Location = new System.Drawing.Point(32, 48);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(104, 24);
			this.label3.TabIndex = 3;
			this.label3.Text = "采集图像宽度：";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.groupBoxCapOffset.Controls.Add(this.numericUpDownCapHTotal);
            this.groupBoxCapOffset.Controls.Add(this.label9);
			this.groupBoxCapOffset.Controls.Add(this.numericUpDownCapY);
			this.groupBoxCapOffset.Controls.Add(this.numericUpDownCapX);
            this.groupBoxCapOffset.Controls.Add(this.label6);
			this.groupBoxCapOffset.Controls.Add(this.label5);
			this.groupBoxCapOffset.Location = new System.Drawing.Point(16, 144);
			this.groupBoxCapOffset.Name = "groupBoxCapOffset";
			this.groupBoxCapOffset.Size = new System.Drawing.Size(448, 96);
			this.groupBoxCapOffset.TabIndex = 5;
			this.groupBoxCapOffset.TabStop = false;
			this.groupBoxCapOffset.Text = "采集起始位置（单位：像素）";

            this.numericUpDownCapHTotal.Location = new System.Drawing.Point(144, 64);
            this.numericUpDownCapHTotal.Name = "numericUpDownCapHTotal";
            this.numericUpDownCapHTotal.Size = new System.Drawing.Size(56, 21);
            this.numericUpDownCapHTotal.TabIndex = 5;
            this.numericUpDownCapHTotal.ValueChanged += new System.EventHandler(this.numericUpDownCapHTotal_ValueChanged);

            this.label9.Location = new System.Drawing.Point(32, 64);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(104, 24);
            this.label9.TabIndex = 4;
            this.label9.Text = "水平总点数：";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.numericUpDownCapY.Location = new System.Drawing.Point(360, 34);
			this.numericUpDownCapY.Name = "numericUpDownCapY";
			this.numericUpDownCapY.Size = new System.Drawing.Size(56, 21);
			this.numericUpDownCapY.TabIndex = 3;
			this.numericUpDownCapY.ValueChanged += new System.EventHandler(this.numericUpDownCapY_ValueChanged);

            this.numericUpDownCapX.Location = new System.Drawing.Point(144, 32);
            this.numericUpDownCapX.Name = "numericUpDownCapX";
            this.numericUpDownCapX.Size = new System.Drawing.Size(56, 21);
            this.numericUpDownCapX.TabIndex = 2;
            this.numericUpDownCapX.ValueChanged += new System.EventHandler(this.numericUpDownCapX_ValueChanged);

            this.label6.Location = new System.Drawing.Point(248, 32);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(104, 24);
            this.label6.TabIndex = 1;
            this.label6.Text = "垂直起始位置：";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.label5.Location = new System.Drawing.Point(32, 32);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(104, 24);
			this.label5.TabIndex = 0;
			this.label5.Text = "水平起始位置：";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.numericUpDownDspX.Location = new System.Drawing.Point(144, 32);
			this.numericUpDownDspX.Name = "numericUpDownDspX";
			this.numericUpDownDspX.Size = new System.Drawing.Size(56, 21);
			this.numericUpDownDspX.TabIndex = 2;
			this.numericUpDownDspX.ValueChanged += new System.EventHandler(this.numericUpDownDspX_ValueChanged);

			this.numericUpDownDspY.Location = new System.Drawing.Point(360, 34);
			this.numericUpDownDspY.Name = "numericUpDownDspY";
			this.numericUpDownDspY.Size = new System.Drawing.Size(56, 21);
			this.numericUpDownDspY.TabIndex = 3;
			this.numericUpDownDspY.ValueChanged += new System.EventHandler(this.numericUpDownDspY_ValueChanged);

			this.label7.Location = new System.Drawing.Point(248, 32);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(104, 24);
			this.label7.TabIndex = 1;
			this.label7.Text = "垂直起始位置：";
			this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.groupBox1.Controls.Add(this.numericUpDownDspY);
			this.groupBox1.Controls.Add(this.numericUpDownDspX);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Location = new System.Drawing.Point(16, 264);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(448, 72);
			this.groupBox1.TabIndex = 6;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "显示起始位置（单位：像素）";

			this.label8.Location = new System.Drawing.Point(32, 32);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(104, 24);
			this.label8.TabIndex = 0;
			this.label8.Text = "水平起始位置：";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.label10.Location = new System.Drawing.Point(32, 352);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(376, 24);
			this.label10.TabIndex = 7;
			this.label10.Text = "注意：采集图像大小不能小于显示图像大小。";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

			this.button1.Location = new System.Drawing.Point(120, 384);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(96, 24);
			this.button1.TabIndex = 8;
			this.button1.Text = "确定";
			this.button1.Click += new System.EventHandler(this.button1_Click);

			this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button2.Location = new System.Drawing.Point(272, 384);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(96, 24);
			this.button2.TabIndex = 9;
			this.button2.Text = "取消";
			this.button2.Click += new System.EventHandler(this.button2_Click);

			this.AcceptButton = this.button1;
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.CancelButton = this.button2;
			this.ClientSize = new System.Drawing.Size(480, 421);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label10);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.groupBoxCapOffset);
			this.Controls.Add(this.textBoxCapWid);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.groupBoxDsp);
			this.Controls.Add(this.groupBoxCap);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SetCapWin";
			this.Text = "采集窗口设置";
			this.groupBoxCap.ResumeLayout(false);
			this.groupBoxDsp.ResumeLayout(false);
			this.groupBoxCapOffset.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownCapHTotal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCapY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownCapX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDspX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDspY)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Each offset handler stores the spinner value and writes it through immediately; Minimum
		/// 0 keeps the uint cast from wrapping.
		/// </summary>
		private void numericUpDownCapX_ValueChanged(object sender, System.EventArgs e)
		{
			lXShift = (int)numericUpDownCapX.Value;
            MVAPI.MV_SetDeviceParameter(MainForm.CurDevice, 26, (uint)this.lXShift);
		}

		private void numericUpDownCapY_ValueChanged(object sender, System.EventArgs e)
		{
			lYShift = (int)numericUpDownCapY.Value;
            MVAPI.MV_SetDeviceParameter(MainForm.CurDevice, 27, (uint)this.lYShift);
		}

        private void numericUpDownCapHTotal_ValueChanged(object sender, System.EventArgs e)
        {
            lHTotal = (int)numericUpDownCapHTotal.Value;
            MVAPI.MV_SetDeviceParameter(MainForm.CurDevice, 33, (uint)this.lHTotal);
        }

		private void numericUpDownDspX_ValueChanged(object sender, System.EventArgs e)
		{
			lDspX = (int)numericUpDownDspX.Value;
            MVAPI.MV_SetDeviceParameter(MainForm.CurDevice, 9, (uint)this.lDspX);
		}

		private void numericUpDownDspY_ValueChanged(object sender, System.EventArgs e)
		{
			lDspY = (int)numericUpDownDspY.Value;
            MVAPI.MV_SetDeviceParameter(MainForm.CurDevice, 8, (uint)this.lDspY);
		}


		private void button1_Click(object sender, System.EventArgs e)
		{
			// All four parses run before any device write, so empty, non-numeric or negative text
			// is reported, nothing is written and the fields keep their values.
			int capWidth, capHeight, dspWidth, dspHeight;
			if (!int.TryParse(this.textBoxCapWid.Text, out capWidth) || !int.TryParse(this.textBoxCapHei.Text, out capHeight)
				|| !int.TryParse(this.textBoxDspWid.Text, out dspWidth) || !int.TryParse(this.textBoxDspHei.Text, out dspHeight)
				|| capWidth < 0 || capHeight < 0 || dspWidth < 0 || dspHeight < 0)
			{
				MessageBox.Show(this, "请输入非负整数", this.Text);
				return;
			}
			this.lCapWidth = capWidth;
            this.lCapHeight = capHeight;
			this.lDspWidth = dspWidth;
			this.lDspHeight = dspHeight;

            MVAPI.MV_SetDeviceParameter(MainForm.CurDevice, 31, (uint)this.lCapWidth);
            MVAPI.MV_SetDeviceParameter(MainForm.CurDevice, 30, (uint)this.lCapHeight);

            // The display size is sent under two pairs of numbers, 63/62 and 11/10, and then the
            // display position is re-sent from the fields last set by the spinners.
            MVAPI.MV_SetDeviceParameter(MainForm.CurDevice, 63, (uint)this.lDspWidth);
            MVAPI.MV_SetDeviceParameter(MainForm.CurDevice, 62, (uint)this.lDspHeight);
            MVAPI.MV_SetDeviceParameter(MainForm.CurDevice, 11, (uint)this.lDspWidth);
            MVAPI.MV_SetDeviceParameter(MainForm.CurDevice, 10, (uint)this.lDspHeight);
            MVAPI.MV_SetDeviceParameter(MainForm.CurDevice, 9, (uint)this.lDspX);
            MVAPI.MV_SetDeviceParameter(MainForm.CurDevice, 8, (uint)this.lDspY);

			this.Close();
		}

		/// <summary>
		/// button2 also carries DialogResult.Cancel, so a modal dialog closes through it even
		/// without this call; device writes already made are not undone.
		/// </summary>
		private void button2_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
	}
}
