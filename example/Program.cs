// The example host: it does an ASCOM client's part for the filter-wheel driver and no more. It
// creates the driver, then reads commands from standard input, one a line, until the input ends.
using System;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using ASCOM.DeviceInterface;
using ASCOM.RenlaBex;

namespace FilterWheelExample
{
	static class Program
	{
		const string Commands = "register, unregister, info, setup, connect, disconnect, filters, position [N], action \"NAME\" [PARAMETERS]";

		[STAThread]
		static void Main()
		{
			IFilterWheelV2 wheel = new ETHStandaloneFilterWheel();
			string line;
			while ((line = Console.ReadLine()) != null)
			{
				string[] words = line.Trim().Split(new[] { ' ' }, 2);
				try
				{
					Run(wheel, words[0].ToLowerInvariant(), words.Length > 1 ? words[1].Trim() : "");
				}
				catch (Exception e)
				{
					Console.WriteLine(e.GetType().FullName + ": " + e.Message);
				}
			}
			wheel.Dispose();
		}

		static void Run(IFilterWheelV2 wheel, string command, string rest)
		{
			switch (command)
			{
				case "":
					break;
				case "register":
					CallComHook(typeof(ComRegisterFunctionAttribute));
					Console.WriteLine("registered");
					break;
				case "unregister":
					CallComHook(typeof(ComUnregisterFunctionAttribute));
					Console.WriteLine("unregistered");
					break;
				case "info":
					Console.WriteLine("Name: " + wheel.Name);
					Console.WriteLine("Description: " + wheel.Description);
					Console.WriteLine("DriverInfo: " + wheel.DriverInfo.Replace("\n", " | "));
					Console.WriteLine("DriverVersion: " + wheel.DriverVersion);
					Console.WriteLine("InterfaceVersion: " + wheel.InterfaceVersion);
					Console.WriteLine("SupportedActions: " + string.Join(", ", wheel.SupportedActions.Cast<string>()));
					break;
				case "setup":
					wheel.SetupDialog();
					Console.WriteLine("setup closed");
					break;
				case "connect":
				case "disconnect":
					wheel.Connected = command == "connect";
					Console.WriteLine("Connected: " + wheel.Connected);
					break;
				case "filters":
					string[] names = wheel.Names;
					int[] offsets = wheel.FocusOffsets;
					for (int i = 0; i < names.Length; i++)
						Console.WriteLine(i + ": " + names[i] + ", focus offset " + offsets[i]);
					break;
				case "position":
					if (rest != "")
						wheel.Position = short.Parse(rest);
					Console.WriteLine("Position: " + wheel.Position);
					break;
				case "action":
					// A name with spaces is given in quotes: action "Init Filters"
					string name = rest, parameters = "";
					int end = rest.StartsWith("\"") ? rest.IndexOf('"', 1) : rest.IndexOf(' ');
					if (end > 0)
					{
						name = rest.Substring(0, end).Trim('"');
						parameters = rest.Substring(end + 1).Trim();
					}
					Console.WriteLine(wheel.Action(name, parameters));
					break;
				default:
					Console.WriteLine("unknown command; the commands are: " + Commands);
					break;
			}
		}

		/// <summary>
		/// Calls the driver's COM register or unregister hook as COM registration does: the static
		/// method that carries the attribute, given the class's type.
		/// </summary>
		static void CallComHook(Type attribute)
		{
			Type type = typeof(ETHStandaloneFilterWheel);
			MethodInfo hook = type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static)
				.First(m => m.IsDefined(attribute, false));
			hook.Invoke(null, new object[] { type });
		}
	}
}
