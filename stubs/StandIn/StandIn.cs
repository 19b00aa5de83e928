// Stand-in for the outside programs that the launcher's tiles start (cncnet5.exe, cnc95.exe,
// CCConfig.exe, "XCC Editor.exe" and ccwmap.exe); it is none of them and does none of their work.
// Copied beside the launcher under their names, it appends one line, its own file name and its
// arguments, to standin.log in its own folder, and exits.
using System;
using System.IO;
using System.Reflection;

static class StandIn
{
	static void Main(string[] args)
	{
		string self = Assembly.GetEntryAssembly().Location;
		File.AppendAllText(Path.Combine(Path.GetDirectoryName(self), "standin.log"), (Path.GetFileName(self) + " " + string.Join(" ", args)).TrimEnd() + Environment.NewLine);
	}
}
