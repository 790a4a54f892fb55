// Stand-in for the game's backend HTTP server: a plain local HTTP server on 127.0.0.1 (free port) handing each POST /<action> to the Backend.
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace IlsServer
{
	public class Server
	{
		public readonly Backend backend = new Backend();
		public int Port;
		HttpListener listener;

		public string Url { get { return "http://127.0.0.1:" + Port + "/"; } }
		public bool Running { get { return listener != null; } }

		// Listens again on the same port after a Stop, so clients keep their address; the state stays.
		public void Start()
		{
			if (listener != null)
				return;
			if (Port == 0)
			{
				TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
				probe.Start();
				Port = ((IPEndPoint)probe.LocalEndpoint).Port;
				probe.Stop();
			}
			listener = new HttpListener();
			listener.Prefixes.Add(Url);
			listener.Start();
			HttpListener l = listener;
			new Thread(() => Serve(l)) { IsBackground = true }.Start();
		}

		public void Stop()
		{
			if (listener == null)
				return;
			listener.Close();
			listener = null;
		}

		void Serve(HttpListener l)
		{
			while (true)
			{
				HttpListenerContext c;
				try { c = l.GetContext(); }
				catch (System.Exception) { return; }
				string body = new StreamReader(c.Request.InputStream).ReadToEnd();
				byte[] answer = Encoding.UTF8.GetBytes(backend.Handle(c.Request.Url.AbsolutePath.Trim('/'), body));
				c.Response.ContentType = "application/json";
				c.Response.ContentLength64 = answer.Length;
				c.Response.OutputStream.Write(answer, 0, answer.Length);
				c.Response.Close();
			}
		}
	}
}
