using System;
using MelvoRix;

// Plays the caller's part once for each job of the two libraries and prints what came back.
static class Program
{
	static int Main(string[] args)
	{
		switch (args.Length > 0 ? args[0] : "")
		{
			case "upload" when args.Length == 3:
				var tool = new WebTool();
				bool ok = tool.HTTPUpload(args[1], args[2]);
				Console.WriteLine("HTTPUpload: " + ok + ", ErrorCode " + tool.ErrorCode + ", ErrorMessage " + tool.ErrorMessage);
				return 0;
		}
		Console.Error.WriteLine("usage: Example.exe upload FILE URL");
		return 2;
	}
}
