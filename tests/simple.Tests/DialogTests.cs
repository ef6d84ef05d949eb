/*
 * Opens the capture settings dialogs on MVAPI's parameter table for MainForm.CurDevice. Set seeds
 * values, Get reads them back, and Sent captures what the dialogs print to Console.Out when they
 * write. Parallel runs are turned off because that table, CurDevice and Console.Out are static and
 * shared by every test.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using simple;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace simple.Tests
{
	// The dialogs as MainForm opens them, on the driver stand-in; run under Xvfb.
	public class DialogTests
	{
		static void Set(int id, uint value)
		{
			MVAPI.MV_SetDeviceParameter(MainForm.CurDevice, id, value);
		}

		static int Get(int id)
		{
			return MVAPI.MV_GetDeviceParameter(MainForm.CurDevice, id);
		}

		static T Find<T>(Form form, string name) where T : Control
		{
			// Searches child controls as well and takes the first match; a name that is not found
			// throws.
			return (T)form.Controls.Find(name, true)[0];
		}

		// What the dialogs send to the card while action runs.
		static string Sent(Action action)
		{
			TextWriter console = Console.Out;
			StringWriter sent = new StringWriter();
			Console.SetOut(sent);
			try
			{
				action();
			}
			finally
			{
				// Console.Out is restored in finally, so a failing action does not leave later
				// output captured.
				Console.SetOut(console);
			}
			return sent.ToString();
		}

		[Fact]
		public void SetColorShowsTheDeviceValuesAndEachScrollSendsUnderItsId()
		{
			string[] sliders = { "trackBarLuminance", "trackBarChroma", "trackBarSaturation", "trackBarHue", "trackBarContrast" };
			// Ids 15 to 19 follow the slider order, so luminance gets 150 and contrast gets 190.
			for (int id = 15; id <= 19; id++)
				Set(id, (uint)(id * 10));
			using (SetColor form = new SetColor())
			{
				Assert.Equal("150", Find<Label>(form, "lumVal").Text);
				for (int i = 0; i < sliders.Length; i++)
				{
					TrackBar slider = Find<TrackBar>(form, sliders[i]);
					Assert.Equal((15 + i) * 10, slider.Value);
					slider.Value = 200 + i;
					// Setting Value raises no Scroll event, so OnScroll is invoked to make the
					// slider send its value as a user drag would.
					typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(slider, new object[] { EventArgs.Empty });
					Assert.Equal(200 + i, Get(15 + i));
				}
				Assert.Equal("200", Find<Label>(form, "lumVal").Text);
			}
		}

		[Fact]
		public void SetColorShowsANegativeChromaAsZero()
		{
			// The table reads this back as -1, which the chroma slider and its label show as 0.
			Set(16, uint.MaxValue);
			using (SetColor form = new SetColor())
			{
				Assert.Equal(0, Find<TrackBar>(form, "trackBarChroma").Value);
				Assert.Equal("0", Find<Label>(form, "chrVal").Text);
			}
		}

		[Fact]
		public void SetChanSendsSourceAndChannelZeroAtOpenThenEachChoice()
		{
			Set(13, 1);
			Set(14, 5);
			using (SetChan form = new SetChan())
			{
				Assert.Equal(0, Get(13));
				Assert.Equal(0, Get(14));
				// Going down from 7 makes every expected value differ from the one before, so each
				// choice must send its own value.
				for (int n = 7; n >= 0; n--)
				{
					Find<RadioButton>(form, "radioButton_Chan" + n).Checked = true;
					Assert.Equal(n, Get(14));
				}
				Find<RadioButton>(form, "radioButton_SVideo").Checked = true;
				Assert.Equal(1, Get(13));
			}
		}

		[Fact]
		public void SetCapWinConfirmSendsTheTypedSizesAndThePosition()
		{
			for (int id = 8; id <= 11; id++)
				Set(id, 0);
			using (SetCapWin form = new SetCapWin())
			{
				form.Show();
				Find<TextBox>(form, "textBoxCapWid").Text = "720";
				Find<TextBox>(form, "textBoxCapHei").Text = "576";
				Find<TextBox>(form, "textBoxDspWid").Text = "640";
				Find<TextBox>(form, "textBoxDspHei").Text = "480";
				Find<NumericUpDown>(form, "numericUpDownDspX").Value = 32;
				Find<NumericUpDown>(form, "numericUpDownDspY").Value = 24;
				string sent = Sent(Find<Button>(form, "button1").PerformClick);
				// Capture size goes to ids 31 and 30, display size to 63 and 62 and again to 11
				// and 10, then X 32 to id 9 and Y 24 to id 8. The last empty entry stands for the
				// trailing newline.
				Assert.Equal(string.Join(Environment.NewLine, new[] {
					"MV_SetDeviceParameter(0, 31, 720)", "MV_SetDeviceParameter(0, 30, 576)",
					"MV_SetDeviceParameter(0, 63, 640)", "MV_SetDeviceParameter(0, 62, 480)",
					"MV_SetDeviceParameter(0, 11, 640)", "MV_SetDeviceParameter(0, 10, 480)",
					"MV_SetDeviceParameter(0, 9, 32)", "MV_SetDeviceParameter(0, 8, 24)", "" }), sent);
				Assert.False(form.Visible);
			}
		}

		[Fact]
		public void SetCapWinShowsTheHorizontalTotalOnlyWhenTheDeviceHasOne()
		{
			// uint.MaxValue reads back as -1 and hides the spinner; 800 shows the spinner holding
			// 800.
			Set(33, uint.MaxValue);
			using (SetCapWin form = new SetCapWin())
			{
				form.Show();
				Assert.False(Find<NumericUpDown>(form, "numericUpDownCapHTotal").Visible);
			}
			Set(33, 800);
			using (SetCapWin form = new SetCapWin())
			{
				form.Show();
				NumericUpDown spinner = Find<NumericUpDown>(form, "numericUpDownCapHTotal");
				Assert.True(spinner.Visible);
				Assert.Equal(800, spinner.Value);
			}
		}

		[Fact]
		public void SetCapWinWritesANonzeroOffsetBackAtOpen()
		{
			Set(26, 5);
			Set(27, 0);
			// Opening alone writes id 26 back with its 5 and sends nothing for id 27, which holds
			// 0.
			string sent = Sent(() => new SetCapWin().Dispose());
			Assert.Contains("MV_SetDeviceParameter(0, 26, 5)", sent);
			Assert.DoesNotContain("MV_SetDeviceParameter(0, 27,", sent);
		}

		[Fact]
		public void SetCapWinConfirmWithNonNumericTextSaysSoAndSendsNothing()
		{
			using (SetCapWin form = new SetCapWin())
			using (Timer timer = new Timer())
			{
				form.Show();
				Find<TextBox>(form, "textBoxDspHei").Text = "abc";
				string said = null;
				// The message box blocks PerformClick. This Windows Forms timer ticks inside the
				// box's modal loop, records the caption of the other visible form and closes it.
				timer.Tick += delegate
				{
					foreach (Form open in Application.OpenForms)
						if (open != form && open.Visible)
						{
							said = open.Text;
							open.Close();
							break;
						}
				};
				timer.Start();
				string sent = Sent(Find<Button>(form, "button1").PerformClick);
				// The box carries the dialog's title, nothing is sent to the card, and the dialog
				// stays open.
				Assert.Equal(form.Text, said);
				Assert.Equal("", sent);
				Assert.True(form.Visible);
			}
		}
	}
}
