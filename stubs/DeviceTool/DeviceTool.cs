// Stand-in for the clinic's device programs that the program starts (optotypes, capture, streaming,
// HDMI, the Word reports, the signature pad, the webcam, the scanner and the imaging program):
// copied under each of their names, it only records its own name and its arguments, one line a
// start, in DeviceTool.log beside itself.
using System;
using System.IO;
using System.Reflection;

static class DeviceTool
{
	static void Main(string[] args)
	{
		string sExe = Assembly.GetEntryAssembly().Location.Replace('\\', '/');
		File.AppendAllText(Path.Combine(Path.GetDirectoryName(sExe), "DeviceTool.log"),
			Path.GetFileName(sExe) + " " + string.Join(" ", args) + Environment.NewLine);
	}
}
