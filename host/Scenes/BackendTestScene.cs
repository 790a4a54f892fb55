using UnityEngine;

namespace Host
{
	/// <summary>
	/// The backend test screen: TestCases with its IlsClientComponent, the client's address pointing at the
	/// backend stand-in on this machine (started when not running).
	/// </summary>
	public static class BackendTestScene
	{
		public const string Name = "TestScene";
		public static readonly IlsServer.Server Server = new IlsServer.Server();

		public static void Build()
		{
			StartServer();
			GameObject go = SceneKit.Obj("TestCases");
			IlsClientComponent client = SceneKit.Add<IlsClientComponent>(go);
			client.serverUrl = Server.Url;
			SceneKit.Add<TestCases>(go).ClientComponent = client;
		}

		public static void StartServer()
		{
			if (Server.Running)
				return;
			Server.Start();
			System.Console.WriteLine("[server] backend listening on " + Server.Url);
		}

		public static void StopServer()
		{
			Server.Stop();
			System.Console.WriteLine("[server] backend stopped");
		}
	}
}
