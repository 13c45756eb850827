// The one command that starts the game: `dotnet run --project example`. It starts the game server stand-in on this
// machine, loads the scene and plays what is typed, one line at a time, until the input ends.
using System;
using System.IO;

static class Program
{
	static void Main()
	{
		// What the player reads goes to the screen (stdout); the game's own log goes to stderr, as Unity keeps it apart.
		Host.screen = Console.Out;
		Console.SetOut(Console.Error);

		GameServer server = Host.StartServer();

		Host.LoadScene();
		Host.Run(2f);
		string line;
		while ((line = Console.In.ReadLine()) != null) Host.Type(line);
		Host.screen.WriteLine("end of input");
		Host.StopServer(server);
	}
}
