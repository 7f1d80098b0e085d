using System;
using System.IO;
using ASCOM.DeviceInterface;
using ASCOM.RenlaBex;
using ASCOM.Utilities;
using Xunit;

// The tests share CameraHandler's static state and the environment, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FilterWheel.Tests
{
	public class DriverTests : IDisposable
	{
		const string DriverId = "ASCOM.RenlaBex.ETHStandaloneFilterWheel";
		readonly string folder = Path.Combine(Path.GetTempPath(), "fw-tests-" + Guid.NewGuid().ToString("N"));

		public DriverTests()
		{
			Directory.CreateDirectory(folder);
			Environment.SetEnvironmentVariable("ASCOM_PROFILE", folder);
		}

		public void Dispose()
		{
			Directory.Delete(folder, true);
		}

		static string Registered()
		{
			using (Profile p = new Profile { DeviceType = "FilterWheel" })
			{
				return p.GetValue(DriverId, "", "");
			}
		}

		[Fact]
		public void J1_RegisterAndUnregisterFollowTheProfile()
		{
			ETHStandaloneFilterWheel.RegisterASCOM(typeof(ETHStandaloneFilterWheel));
			Assert.Equal("Northwind ETH Standalone Filter Wheel", Registered());
			ETHStandaloneFilterWheel.UnregisterASCOM(typeof(ETHStandaloneFilterWheel));
			Assert.Equal("", Registered());
		}

		[Fact]
		public void J2_Identity()
		{
			IFilterWheelV2 wheel = new ETHStandaloneFilterWheel();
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
