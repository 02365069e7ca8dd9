// The stand-in for the game's web server: starts it from the command line (port [message] [version]).
using System;
using System.Threading;

namespace ScoreServer
{
	public static class Program
	{
		public static int Main(string[] args)
		{
			int port;
			if (args.Length < 1 || !int.TryParse(args[0], out port))
			{
				Console.Error.WriteLine("usage: ScoreServer <port> [message] [version]");
				return 1;
			}
			using (ScoreServer server = new ScoreServer(port, args.Length > 1 ? args[1] : string.Empty, args.Length > 2 ? args[2] : string.Empty))
			{
				server.Start();
				Console.WriteLine(server.Url);
				ManualResetEventSlim done = new ManualResetEventSlim();
				Console.CancelKeyPress += (sender, e) => { e.Cancel = true; done.Set(); };
				new Thread(() => { Console.In.ReadToEnd(); done.Set(); }) { IsBackground = true }.Start();
				done.Wait();
			}
			return 0;
		}
	}
}
