// Stand-in for the LogUser sign-in web service (not the real service): a small self-host
// (xsp4 does not start on Debian's Mono 6.8). It makes this folder an ASP.NET application
// and hands each HttpListener request to HttpRuntime.ProcessRequest.
// Usage: mono bin/LogUserService.exe [port]   (default 8081, listens on 127.0.0.1 only)
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace LogUserService
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 8081;
            if (args.Length > 0 && !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: LogUserService.exe [port]");
                return 2;
            }
            // The exe sits in the site's bin/, so the site root is its parent folder.
            string siteDir = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ".."));
            string prefix = "http://127.0.0.1:" + port + "/";
            Console.WriteLine("LogUser stand-in: " + prefix + "LogUser.asmx (site " + siteDir + ")");
            while (true)
            {
                var host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", siteDir);
                try
                {
                    host.Run(prefix);
                    return 0;
                }
                catch (AppDomainUnloadedException)
                {
                    // ASP.NET unloads the application when a file of the site changes (web.config, bin/):
                    // start it again. The accounts kept in memory are lost.
                    Console.WriteLine("Site changed, application restarted; accounts are reset.");
                }
            }
        }
    }

    /// <summary>Lives in the ASP.NET application's domain; listens and serves there.</summary>
    public class Host : MarshalByRefObject
    {
        // Never let the remoting lease end: the main domain holds this object for the process's life.
        public override object InitializeLifetimeService() { return null; }

        public void Run(string prefix)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            // Free the port when ASP.NET unloads this application, so that Main can start it again.
            AppDomain.CurrentDomain.DomainUnload += (s, e) => listener.Close();
            while (true)
            {
                HttpListenerContext ctx = listener.GetContext();
                ThreadPool.QueueUserWorkItem(_ => Serve(ctx));
            }
        }

        static void Serve(HttpListenerContext ctx)
        {
            try
            {
                var wr = new ListenerWorkerRequest(ctx);
                HttpRuntime.ProcessRequest(wr);
                wr.WaitAndFinish();
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex);
                try { ctx.Response.StatusCode = 500; ctx.Response.Close(); } catch { }
            }
        }
    }

    /// <summary>One HttpListener request seen by ASP.NET: verb, path, headers and body in; status, headers and body out.</summary>
    public class ListenerWorkerRequest : SimpleWorkerRequest
    {
        readonly HttpListenerContext ctx;
        readonly byte[] body;
        readonly string[] known = new string[RequestHeaderMaximum];
        readonly string[][] unknown;
        readonly MemoryStream output = new MemoryStream();
        readonly ManualResetEvent ended = new ManualResetEvent(false);

        public ListenerWorkerRequest(HttpListenerContext ctx)
            : base(ctx.Request.Url.AbsolutePath.TrimStart('/'), ctx.Request.Url.Query.TrimStart('?'), TextWriter.Null)
        {
            this.ctx = ctx;
            var ms = new MemoryStream();
            if (ctx.Request.HasEntityBody)
                ctx.Request.InputStream.CopyTo(ms);
            body = ms.ToArray();

            var others = new System.Collections.Generic.List<string[]>();
            foreach (string name in ctx.Request.Headers.AllKeys)
            {
                string value = ctx.Request.Headers[name];
                int i = GetKnownRequestHeaderIndex(name);
                if (i >= 0) known[i] = value;
                else others.Add(new[] { name, value });
            }
            unknown = others.ToArray();
        }

        public override string GetHttpVerbName() { return ctx.Request.HttpMethod; }
        // HTTP/1.0 keeps ASP.NET from chunking the body itself; HttpListener frames the reply.
        public override string GetHttpVersion() { return "HTTP/1.0"; }
        public override string GetRawUrl() { return ctx.Request.RawUrl; }
        public override string GetRemoteAddress() { return ctx.Request.RemoteEndPoint.Address.ToString(); }
        public override int GetRemotePort() { return ctx.Request.RemoteEndPoint.Port; }
        public override string GetLocalAddress() { return ctx.Request.LocalEndPoint.Address.ToString(); }
        public override int GetLocalPort() { return ctx.Request.LocalEndPoint.Port; }
        public override string GetServerName() { return ctx.Request.Url.Host; }

        public override string GetKnownRequestHeader(int index) { return known[index]; }
        public override string GetUnknownRequestHeader(string name) { return ctx.Request.Headers[name]; }
        public override string[][] GetUnknownRequestHeaders() { return unknown; }

        public override byte[] GetPreloadedEntityBody() { return body; }
        public override int GetPreloadedEntityBodyLength() { return body.Length; }
        public override int GetTotalEntityBodyLength() { return body.Length; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }
        public override int ReadEntityBody(byte[] buffer, int offset, int size) { return 0; }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            ctx.Response.StatusCode = statusCode;
            ctx.Response.StatusDescription = statusDescription;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            // HttpListener sets the framing headers itself from the body written at the end.
            if (string.Equals(name, "Content-Length", StringComparison.OrdinalIgnoreCase)
                || string.Equals(name, "Transfer-Encoding", StringComparison.OrdinalIgnoreCase)
                || string.Equals(name, "Connection", StringComparison.OrdinalIgnoreCase)
                || string.Equals(name, "Keep-Alive", StringComparison.OrdinalIgnoreCase))
                return;
            if (string.Equals(name, "Content-Type", StringComparison.OrdinalIgnoreCase))
                ctx.Response.ContentType = value;
            else
                ctx.Response.AddHeader(name, value);
        }

        public override void SendResponseFromMemory(byte[] data, int length) { output.Write(data, 0, length); }

        public override void SendResponseFromFile(string filename, long offset, long length)
        {
            using (var f = File.OpenRead(filename))
            {
                f.Seek(offset, SeekOrigin.Begin);
                var buf = new byte[length < 0 ? f.Length - offset : length];
                int n = f.Read(buf, 0, buf.Length);
                output.Write(buf, 0, n);
            }
        }

        public override void FlushResponse(bool finalFlush) { }

        public override void EndOfRequest() { ended.Set(); }

        /// <summary>Waits for ASP.NET to finish the request, then sends the whole reply.</summary>
        public void WaitAndFinish()
        {
            ended.WaitOne();
            byte[] data = output.ToArray();
            ctx.Response.ContentLength64 = data.Length;
            ctx.Response.OutputStream.Write(data, 0, data.Length);
            ctx.Response.Close();
        }
    }
}
