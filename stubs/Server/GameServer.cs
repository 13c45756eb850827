// A plain stand-in for the game's server (users.example, games.example, models.example): on 127.0.0.1 it answers
// each path with the file of that path under ServerFiles/ beside it (404 when there is none).
using System;
using System.IO;
using System.Net;
using System.Threading;

public class GameServer
{
	public static string root = Path.Combine(AppContext.BaseDirectory, "ServerFiles");

	readonly HttpListener listener = new HttpListener();

	public static GameServer Start(int port)
	{
		GameServer server = new GameServer();
		server.listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		server.listener.Start();
		new Thread(server.Serve) { IsBackground = true }.Start();
		return server;
	}

	public void Stop() { listener.Close(); }

	void Serve()
	{
		try
		{
			while (true) Answer(listener.GetContext());
		}
		catch (HttpListenerException) { }
		catch (ObjectDisposedException) { }
		catch (InvalidOperationException) { }
	}

	void Answer(HttpListenerContext context)
	{
		string path = context.Request.Url.AbsolutePath.Trim('/');
		string file = Path.Combine(root, path);
		bool found = File.Exists(file);
		byte[] body = found ? File.ReadAllBytes(file) : new byte[0];
		context.Response.StatusCode = found ? 200 : 404;
		context.Response.OutputStream.Write(body, 0, body.Length);
		context.Response.Close();
	}
}
