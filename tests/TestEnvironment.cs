using System;
using System.Collections.Generic;
using System.IO;
using ASCOM.RenlaBex;
using ASCOM.Utilities;
using Xunit;

// The tests share CameraHandler's static state and the environment, so they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace FilterWheel.Tests
{
	/// <summary>
	/// Each test gets its own profile folder and wheels file; the drivers it made are disconnected
	/// afterwards, so that CameraHandler's shared entries do not reach the next test.
	/// </summary>
	public abstract class TestEnvironment : IDisposable
	{
		protected const string DriverId = "ASCOM.RenlaBex.ETHStandaloneFilterWheel";
		protected readonly string Folder = Path.Combine(Path.GetTempPath(), "fw-tests-" + Guid.NewGuid().ToString("N"));
		readonly List<ETHStandaloneFilterWheel> drivers = new List<ETHStandaloneFilterWheel>();

		protected TestEnvironment()
		{
			Directory.CreateDirectory(Folder);
			Environment.SetEnvironmentVariable("ASCOM_PROFILE", Folder);
			Environment.SetEnvironmentVariable("SFWETH_WHEELS", Path.Combine(Folder, "wheels.txt"));
			// A wheel that never answers stands between two that do.
			WriteWheels("11|1|Wheel A|Red,1,10;Green,2,-20;Blue,3,30", "12|0|Wheel B|L,0,0", "13|1|Wheel C|Ha,4,5;OIII,5,6");
		}

		protected void WriteWheels(params string[] lines)
		{
			File.WriteAllLines(Path.Combine(Folder, "wheels.txt"), lines);
		}

		protected static string ProfileValue(string name)
		{
			using (Profile p = new Profile { DeviceType = "FilterWheel" })
				return p.GetValue(DriverId, name, "");
		}

		protected static string SavedId
		{
			get { return ProfileValue("camera id"); }
			set
			{
				using (Profile p = new Profile { DeviceType = "FilterWheel" })
					p.WriteValue(DriverId, "camera id", value, "");
			}
		}

		protected ETHStandaloneFilterWheel NewDriver()
		{
			ETHStandaloneFilterWheel driver = new ETHStandaloneFilterWheel();
			drivers.Add(driver);
			return driver;
		}

		public virtual void Dispose()
		{
			foreach (ETHStandaloneFilterWheel driver in drivers)
				driver.Connected = false;
			Directory.Delete(Folder, true);
		}
	}
}
