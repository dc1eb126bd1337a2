/*
 * Routes HTTP requests to handler methods found by reflection. Register builds a (verb, path)
 * table and swaps it in with one assignment. Listen starts an HttpListener and an accept loop.
 * Each request is served on the thread pool: its method and absolute path are looked up, the
 * handler is timed, and the string it returns is written back. Register has to run before Listen,
 * or every request is a 404. Stop closes the listener, which ends the accept loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;

namespace ETModel
{
    /// <summary>
    /// The HTTP listener: every [Get]/[Post] method of an [HttpHandler] class of this process's
    /// app types answers prefix + path with the text its ETTask&lt;string&gt; gives.
    /// </summary>
    public static class HttpServer
    {
        private static Dictionary<(string Method, string Path), Func<HttpListenerRequest, CpuProfiler, ETTask<string>>> routes = new();
        private static HttpListener listener;

        public static void Register(Assembly assembly)
        {
            var found = new Dictionary<(string, string), Func<HttpListenerRequest, CpuProfiler, ETTask<string>>>();
            foreach (var type in assembly.GetTypes())
            {
                var handler = type.GetCustomAttribute<HttpHandlerAttribute>();
                // Skips types without the attribute, abstract types, and types whose AppType flags
                // share no bit with this process's App.AppType; a handler flagged for several app
                // types registers in each of them.
                if (handler == null || type.IsAbstract || (handler.AppType & App.AppType) == 0)
                {
                    continue;
                }
                // One instance per handler class is shared by all its routes and all concurrent
                // requests. Activator throws when the class has no public parameterless
                // constructor.
                object instance = Activator.CreateInstance(type);
                foreach (var method in type.GetMethods())
                {
                    // Each Get or Post attribute on a method gives one route, made of the
                    // handler's Path followed by the attribute's path; for example, "/admin" and
                    // "/ping" answer GET /admin/ping.
                    var paths = method.GetCustomAttributes<GetAttribute>().Select(a => ("GET", a.Path))
                        .Concat(method.GetCustomAttributes<PostAttribute>().Select(a => ("POST", a.Path)));
                    foreach (var (verb, path) in paths)
                    {
                        // CreateDelegate throws when the method's signature differs from the Func
                        // type, and Add throws on a duplicate (verb, path); either one aborts
                        // Register before routes is replaced.
                        var run = (Func<HttpListenerRequest, CpuProfiler, ETTask<string>>)method.CreateDelegate(typeof(Func<HttpListenerRequest, CpuProfiler, ETTask<string>>), instance);
                        found.Add((verb, handler.Path + path), run);
                    }
                }
            }
            routes = found;
        }

        public static void Listen(string prefix)
        {
            listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();
            // AcceptLoop is async void, so Listen returns at its first pending GetContextAsync and
            // the loop keeps running.
            AcceptLoop(listener);
        }

        public static void Stop()
        {
            listener?.Close();
            listener = null;
        }

        private static async void AcceptLoop(HttpListener server)
        {
            while (server.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await server.GetContextAsync();
                }
                catch (Exception)
                {
                    // GetContextAsync throws once Stop closes the listener, which ends the loop.
                    return; // stopped
                }
                // The context is served on the thread pool without being awaited, so a slow
                // handler never holds up the accepting of later requests.
                _ = Task.Run(() => Serve(context));
            }
        }

        private static async Task Serve(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            string body;
            // Matching is exact and case-sensitive on method and absolute path; the query string
            // is not part of the key.
            if (routes.TryGetValue((request.HttpMethod, request.Url.AbsolutePath), out var route))
            {
                var profiler = new CpuProfiler();
                try
                {
                    body = await route(request, profiler) ?? "";
                }
                catch (Exception e)
                {
                    Log.Error(e);
                    // A throwing handler is logged and answers 500 with an empty body; a null
                    // result becomes an empty body with status 200.
                    response.StatusCode = 500;
                    body = "";
                }
                // The check follows the catch, so a slow call that failed is also warned about.
                if (profiler.ElapsedMilliseconds > 1000)
                {
                    Log.Warning($"HTTP {request.Url.AbsolutePath} took {profiler.ElapsedMilliseconds} ms");
                }
            }
            else
            {
                response.StatusCode = 404;
                body = "not found";
            }
            try
            {
                var bytes = Encoding.UTF8.GetBytes(body);
                // The type is guessed from the first character: a body starting with { or [ is
                // labelled JSON, and anything else, such as "not found", is plain text.
                response.ContentType = body.StartsWith("{") || body.StartsWith("[") ? "application/json; charset=utf-8" : "text/plain; charset=utf-8";
                await response.OutputStream.WriteAsync(bytes);
                response.Close();
            }
            catch (Exception e)
            {
                // A client that left before the reply makes the write or close throw; the error is
                // only logged.
                Log.Warning($"HTTP {request.Url.AbsolutePath}: reply not sent, {e.Message}");
            }
        }
    }
}
