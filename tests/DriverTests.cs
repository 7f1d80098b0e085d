/*
 * Checks that the driver's register and unregister hooks follow the profile file, and checks its
 * identity properties. Each test runs against the folder and wheels file that TestEnvironment sets
 * up.
 */
using System;
using ASCOM.DeviceInterface;
using ASCOM.RenlaBex;
using Xunit;

namespace FilterWheel.Tests
{
	public class DriverTests : TestEnvironment
	{
		[Fact]
		public void RegisterAndUnregisterFollowTheProfile()
		{
			ETHStandaloneFilterWheel.RegisterASCOM(typeof(ETHStandaloneFilterWheel));
			Assert.Equal("Northwind ETH Standalone Filter Wheel", ProfileValue(""));
			ETHStandaloneFilterWheel.UnregisterASCOM(typeof(ETHStandaloneFilterWheel));
			// Unregister deletes the driver's profile file, and GetValue answers an empty string
			// for a missing file, so the description reads as empty.
			Assert.Equal("", ProfileValue(""));
		}

		[Fact]
		public void Identity()
		{
			IFilterWheelV2 wheel = NewDriver();
			Version version = typeof(ETHStandaloneFilterWheel).Assembly.GetName().Version;
			Assert.Equal("Northwind ETH Standalone Filter Wheel driver", wheel.Name);
			Assert.Equal("Northwind ETH Standalone Filter Wheel", wheel.Description);
			Assert.StartsWith("Northwind ETH Standalone Filter Wheel\n", wheel.DriverInfo);
			Assert.Equal(version.Major + "." + version.Minor, wheel.DriverVersion);
			Assert.Equal(2, wheel.InterfaceVersion);
			Assert.Equal(new object[] { "Init Filters" }, wheel.SupportedActions.ToArray());
		}
	}
}
