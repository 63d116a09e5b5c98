/*
 * A throwaway HTTP server for download tests. The test thread calls Put and Remove to set response
 * bodies by path, and TakeRequests to read back which paths were asked for. A background thread
 * answers the requests, and RunUntil drives the game loop while other threads do the downloads.
 * Dispose closes the listener, which ends the serving thread.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

/// <summary>
/// An HTTP server on 127.0.0.1 at a free port for one test: it answers the paths it was given
/// (anything else is 404) and records every path asked for.
/// </summary>
internal sealed class LocalServer : IDisposable
{
    /// <summary>
    /// The concurrent collections are needed because Put, Remove and TakeRequests run on the test
    /// thread while Serve reads and writes them on its own thread.
    /// </summary>
    private readonly HttpListener m_listener = new HttpListener();
    private readonly ConcurrentDictionary<string, byte[]> m_files = new ConcurrentDictionary<string, byte[]>();
    private readonly ConcurrentQueue<string> m_requests = new ConcurrentQueue<string>();

    public readonly string root;

    public LocalServer()
    {
        // Binding to port 0 makes the OS choose a free port. The probe is stopped at once so that
        // HttpListener can claim that port.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        // HttpListener prefixes must end in a slash, which is why root ends with "/".
        root = "http://127.0.0.1:" + port + "/";
        m_listener.Prefixes.Add(root);
        m_listener.Start();
        // A background thread does not keep the test process alive after the tests finish.
        new Thread(Serve) { IsBackground = true }.Start();
    }

    public void Put(string path, byte[] body)
    {
        // Putting to a path that already has a body replaces that body.
        m_files[path] = body;
    }

    public void Remove(string path)
    {
        byte[] ignored;
        m_files.TryRemove(path, out ignored);
    }

    /// <summary>
    /// Drains the queue, so each call returns only the requests made since the previous call.
    /// </summary>
    public List<string> TakeRequests()
    {
        List<string> taken = new List<string>();
        string path;
        while (m_requests.TryDequeue(out path))
        {
            taken.Add(path);
        }
        return taken;
    }

    public void Dispose()
    {
        m_listener.Close();
    }

    /// <summary>
    /// Steps the player loop, giving the downloads' threads time between frames, until done holds.
    /// </summary>
    public static void RunUntil(Func<bool> done)
    {
        Stopwatch watch = Stopwatch.StartNew();
        while (!done())
        {
            // Gives up with a TimeoutException after 20 seconds rather than hanging the test run.
            if (watch.Elapsed > TimeSpan.FromSeconds(20))
            {
                throw new TimeoutException("the player loop did not get there");
            }
            PlayerLoop.Step();
            // The short sleep hands the CPU to the download threads between frames.
            Thread.Sleep(1);
        }
    }

    private void Serve()
    {
        while (true)
        {
            HttpListenerContext context;
            try
            {
                context = m_listener.GetContext();
            }
            catch (Exception)
            {
                // GetContext throws once Dispose has closed the listener, and returning here ends
                // the thread.
                return;
            }
            string path = context.Request.Url.AbsolutePath;
            // The path is recorded before the lookup, so requests that get a 404 are recorded too.
            // Keys are absolute paths with a leading slash: a request for root + "a.bin" is looked
            // up as "/a.bin".
            m_requests.Enqueue(path);
            byte[] body;
            if (m_files.TryGetValue(path, out body))
            {
                // The content length is set before any bytes are written to the output stream.
                context.Response.ContentLength64 = body.Length;
                context.Response.OutputStream.Write(body, 0, body.Length);
            }
            else
            {
                context.Response.StatusCode = 404;
            }
            // Closing the response sends it; on a miss the client gets a 404 with an empty body.
            context.Response.Close();
        }
    }
}
