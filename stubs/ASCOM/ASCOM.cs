// Stand-in for the ASCOM Platform, which is not to be had here: only the types and members that
// the filter-wheel driver and its host call. Profile keeps its values in plain files, one a driver,
// under the folder that ASCOM_PROFILE names, else under the user's application-data folder.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ASCOM
{
	public class DriverException : Exception
	{
		public DriverException(string message) : base(message) { }
	}

	public class ActionNotImplementedException : DriverException
	{
		public ActionNotImplementedException(string message) : base(message) { }
	}

	public class MethodNotImplementedException : DriverException
	{
		public MethodNotImplementedException(string message) : base(message) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class ServedClassNameAttribute : Attribute
	{
		public ServedClassNameAttribute(string servedClassName) { }
	}
}

namespace ASCOM.DeviceInterface
{
	public interface IFilterWheelV2
	{
		bool Connected { get; set; }
		string Description { get; }
		string DriverInfo { get; }
		string DriverVersion { get; }
		short InterfaceVersion { get; }
		string Name { get; }
		ArrayList SupportedActions { get; }
		int[] FocusOffsets { get; }
		string[] Names { get; }
		short Position { get; set; }
		void SetupDialog();
		string Action(string actionName, string actionParameters);
		void CommandBlind(string command, bool raw);
		bool CommandBool(string command, bool raw);
		string CommandString(string command, bool raw);
		void Dispose();
	}
}

namespace ASCOM.Utilities
{
	/// <summary>
	/// One file a driver, ROOT/DeviceType/driverId.txt, a line a value: "key TAB value". The key is
	/// the name, or "subKey\name"; the empty key holds the description given to Register.
	/// </summary>
	public class Profile : IDisposable
	{
		public string DeviceType = "Telescope";

		public void Register(string driverId, string description)
		{
			Write(driverId, "", description);
		}

		public void Unregister(string driverId)
		{
			File.Delete(FileOf(driverId));
		}

		public string GetValue(string driverId, string name, string subKey)
		{
			string value;
			return Read(driverId).TryGetValue(Key(name, subKey), out value) ? value : "";
		}

		public void WriteValue(string driverId, string name, string value, string subKey)
		{
			Write(driverId, Key(name, subKey), value);
		}

		public void Dispose()
		{
		}

		static string Key(string name, string subKey)
		{
			return string.IsNullOrEmpty(subKey) ? name : subKey + "\\" + name;
		}

		string FileOf(string driverId)
		{
			string root = Environment.GetEnvironmentVariable("ASCOM_PROFILE");
			if (string.IsNullOrEmpty(root))
				root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ASCOM", "Profile");
			return Path.Combine(root, DeviceType, driverId + ".txt");
		}

		Dictionary<string, string> Read(string driverId)
		{
			string file = FileOf(driverId);
			if (!File.Exists(file))
				return new Dictionary<string, string>();
			return File.ReadAllLines(file).Select(l => l.Split(new[] { '\t' }, 2)).Where(p => p.Length == 2)
				.ToDictionary(p => p[0], p => p[1]);
		}

		void Write(string driverId, string key, string value)
		{
			Dictionary<string, string> values = Read(driverId);
			values[key] = value;
			string file = FileOf(driverId);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllLines(file, values.Select(v => v.Key + "\t" + v.Value));
		}
	}
}
