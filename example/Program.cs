// The one command that starts the game: `dotnet run --project example`. It starts the game server stand-in on this
// machine, loads the scene and plays what is typed, one line at a time, until the input ends.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;

static class Program
{
	static void Main()
	{
		// What the player reads goes to the screen (stdout); the game's own log goes to stderr, as Unity keeps it apart.
		Host.screen = Console.Out;
		Console.SetOut(Console.Error);

		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		GameServer server = GameServer.Start(port);
		Environment.SetEnvironmentVariable("GAME_SERVER_HOSTS", string.Format(
			"users.example:8100={0},games.example:8100={0},logs.example:8100={0},models.example={0}", port));

		Host.LoadScene();
		Host.Run(2f);
		string line;
		while ((line = Console.In.ReadLine()) != null) Host.Type(line);
		Host.screen.WriteLine("end of input");
		server.Stop();
	}
}
