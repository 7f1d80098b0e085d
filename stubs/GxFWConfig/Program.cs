// Stand-in for the vendor's filter configuration tool GxFWConfig.exe, which is not to be had here:
// started from the setup dialog's "Configure filters ...", it only says what it is and which
// wheels file (SFWETH_WHEELS) the wheel library stand-in reads.
using System;

static class Program
{
	static void Main()
	{
		Console.WriteLine("GxFWConfig stand-in: filter configuration tool, wheels file " + (Environment.GetEnvironmentVariable("SFWETH_WHEELS") ?? "(none)"));
	}
}
