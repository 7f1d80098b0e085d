using System;
using System.Linq;
using System.Windows.Forms;
using ASCOM.DeviceInterface;
using Xunit;

namespace FilterWheel.Tests
{
	/// <summary>
	/// The setup dialog as the program shows it: a WinForms timer does a user's part, one step a
	/// tick, on the dialog that is on top. Steps only record what they see; the asserts come after.
	/// </summary>
	public class SetupDialogTests : TestEnvironment
	{
		static void Drive(IFilterWheelV2 wheel, params Action<Form>[] steps)
		{
			int next = 0, idle = 0;
			using (Timer timer = new Timer { Interval = 200 })
			{
				timer.Tick += (s, e) =>
				{
					Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !f.IsDisposed);
					if (top == null)
						return;
					if (next < steps.Length)
						steps[next++](top);
					else if (++idle > 25)
						top.DialogResult = DialogResult.Cancel; // a dialog that a step could not close would hang the test
				};
				timer.Start();
				wheel.SetupDialog();
			}
		}

		static Action<Form> Click(string button)
		{
			// Posted, so that a dialog that the click opens does not run inside the timer's tick.
			return form => form.BeginInvoke((Action)form.Controls.OfType<Button>().First(b => b.Text == button).PerformClick);
		}

		static TextBox IdBox(Form form)
		{
			return form.Controls.OfType<TextBox>().Single();
		}

		static Action<Form> Type(string id)
		{
			return form => IdBox(form).Text = id;
		}

		[Fact]
		public void OkSavesATypedIdForANewDriverAndKeepsItForANonNumericOne()
		{
			string title = null, shown = null, shownAgain = null;
			Drive(NewDriver(),
				form => { title = form.Text; shown = IdBox(form).Text; },
				Type("13"), Click("OK"));
			Assert.Equal("Northwind ETH Standalone Filter Wheel Setup", title);
			Assert.Equal("", shown);
			Assert.Equal("13", SavedId);

			IFilterWheelV2 wheel = NewDriver();
			wheel.Connected = true;
			Assert.Equal(new[] { "Ha", "OIII" }, wheel.Names);

			Drive(NewDriver(), form => shownAgain = IdBox(form).Text, Type("abc"), Click("OK"));
			Assert.Equal("13", shownAgain);
			Assert.Equal("13", SavedId);
		}

		[Fact]
		public void BrowseListsTheAnsweringWheelsAndTheChosenOneGivesItsOwnId()
		{
			string[] listed = null;
			bool enabled = false;
			Drive(NewDriver(),
				Click("Browse ..."),
				form =>
				{
					ListBox list = form.Controls.OfType<ListBox>().Single();
					listed = list.Items.Cast<string>().ToArray();
					list.SelectedIndex = 1;
				},
				Click("OK"),
				form => enabled = form.Enabled,
				Click("OK"));
			Assert.Equal(new[] { "Wheel A (id=11)", "Wheel C (id=13)" }, listed);
			Assert.True(enabled);
			Assert.Equal("13", SavedId);
		}
	}
}
