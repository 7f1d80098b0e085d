/*
 * Checks connecting, filter data, position and actions against the wheels file, where wheels 11
 * and 13 answer and 12 does not. It also checks the entries that CameraHandler keeps for each ID.
 * The profile's saved ID picks the wheel; with none saved, the driver takes wheel 11, the first
 * line.
 */
using System;
using ASCOM;
using ASCOM.DeviceInterface;
using ASCOM.RenlaBex;
using Xunit;

namespace FilterWheel.Tests
{
	public class WheelTests : TestEnvironment
	{
		[Fact]
		public void ConnectWithIdZeroTakesTheFirstWheelAndKeepsItsId()
		{
			IFilterWheelV2 wheel = NewDriver();
			// Before connecting, Names and FocusOffsets each give one placeholder entry rather
			// than an empty array.
			Assert.Equal(new[] { "<no filters>" }, wheel.Names);
			Assert.Equal(new[] { 0 }, wheel.FocusOffsets);

			wheel.Connected = true;
			Assert.True(wheel.Connected);
			Assert.NotEqual(0u, CameraHandler.GetCameraHandle(11));
			Assert.Equal(new[] { "Red", "Green", "Blue" }, wheel.Names);
			Assert.Equal(new[] { 10, -20, 30 }, wheel.FocusOffsets);

			// Once resolved, the ID stays, even when another wheel comes first.
			wheel.Connected = false;
			// Wheel 13 now comes first and wheel 11 keeps only Red, so seeing Red proves the
			// driver reconnects to 11 rather than to the first line.
			WriteWheels("13|1|Wheel C|Ha,4,5;OIII,5,6", "11|1|Wheel A|Red,1,10");
			wheel.Connected = true;
			Assert.Equal(new[] { "Red" }, wheel.Names);
		}

		[Fact]
		public void ConnectUsesTheSavedId()
		{
			SavedId = "13";
			IFilterWheelV2 wheel = NewDriver();
			wheel.Connected = true;
			Assert.Equal(new[] { "Ha", "OIII" }, wheel.Names);
			Assert.Equal(new[] { 5, 6 }, wheel.FocusOffsets);
		}

		[Fact]
		public void AnAbsentWheelIsNotReady()
		{
			SavedId = "99";
			IFilterWheelV2 wheel = NewDriver();
			// A saved ID with no line in the wheels file makes connecting throw, leaves the driver
			// disconnected and leaves no CameraHandler entry behind.
			DriverException e = Assert.Throws<DriverException>(() => wheel.Connected = true);
			Assert.Equal("Filter Wheel not ready.", e.Message);
			Assert.False(wheel.Connected);
			Assert.Equal(0u, CameraHandler.GetCameraHandle(99));
		}

		[Fact]
		public void TheFilterRoleIsHeldByOneDriverUntilItDisconnects()
		{
			SavedId = "11";
			IFilterWheelV2 first = NewDriver(), second = NewDriver();
			first.Connected = true;
			DriverException e = Assert.Throws<DriverException>(() => second.Connected = true);
			Assert.Equal("Filter Wheel not ready.", e.Message);
			Assert.False(second.Connected);

			first.Connected = false;
			Assert.False(first.Connected);
			Assert.Equal(0u, CameraHandler.GetCameraHandle(11));
			second.Connected = true;
			Assert.True(second.Connected);
		}

		[Fact]
		public void ACameraRoleAndTheFilterRoleShareOneEntryUntilBothLeave()
		{
			SavedId = "13";
			// Connecting camera 13 outside the driver creates the entry first; the driver then
			// joins it with the same handle, and the entry goes only after both have disconnected.
			Assert.True(CameraHandler.ConnectCamera(13, true, false));
			uint handle = CameraHandler.GetCameraHandle(13);
			IFilterWheelV2 wheel = NewDriver();
			wheel.Connected = true;
			Assert.Equal(handle, CameraHandler.GetCameraHandle(13));
			Assert.Equal(new[] { "Ha", "OIII" }, wheel.Names);

			wheel.Connected = false;
			Assert.Equal(handle, CameraHandler.GetCameraHandle(13));
			CameraHandler.DisconnectCamera(13, true, false);
			Assert.Equal(0u, CameraHandler.GetCameraHandle(13));
		}

		[Fact]
		public void PositionMovesTheWheelWithinRangeOnly()
		{
			SavedId = "11";
			IFilterWheelV2 wheel = NewDriver();
			Assert.ThrowsAny<Exception>(() => wheel.Position = 1);

			wheel.Connected = true;
			wheel.Position = 2;
			short recorded;
			Assert.True(CameraHandler.GetFilterWheel(11, out recorded));
			Assert.Equal(2, recorded);
			Assert.Equal(2, wheel.Position);

			// Wheel 11 has three filters, so only 0 to 2 are in range: 3 and -1 are ignored
			// without an exception, and both the driver and CameraHandler still report 2.
			wheel.Position = 3;
			wheel.Position = -1;
			Assert.Equal(2, wheel.Position);
			Assert.True(CameraHandler.GetFilterWheel(11, out recorded));
			Assert.Equal(2, recorded);
		}

		[Fact]
		public void InitFiltersInAnyCaseAndNoOtherAction()
		{
			IFilterWheelV2 wheel = NewDriver();
			wheel.Connected = true;
			Assert.Equal("ok", wheel.Action("Init Filters", ""));
			// The action name is matched without regard to case.
			Assert.Equal("ok", wheel.Action("iNIT fILTERS", ""));
			Assert.Throws<ActionNotImplementedException>(() => wheel.Action("Park", ""));
		}
	}
}
