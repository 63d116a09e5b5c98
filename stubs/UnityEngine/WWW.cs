// Stand-in for the Unity engine's WWW: an HTTP GET with HttpClient on a worker thread; progress, bytes and the end are handed to the player loop, so they change only between frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public sealed class WWW
    {
        private static readonly HttpClient s_client = new HttpClient();

        private readonly CancellationTokenSource m_abort = new CancellationTokenSource();
        private readonly Action<WWW> m_onProgress;
        private readonly Action<WWW> m_onDone;
        private float m_progress;
        private bool m_isDone;
        private byte[] m_bytes;
        private string m_error;

        public WWW(string url) : this(url, null, null, null)
        {
        }

        internal WWW(string url, Dictionary<string, string> headers, Action<WWW> onProgress, Action<WWW> onDone)
        {
            m_onProgress = onProgress;
            m_onDone = onDone;
            Task.Run(() => Download(url, headers));
        }

        public byte[] bytes
        {
            // Null until the download ends in this stub, while Unity's WWW logs an error and
            // returns an empty array when read too early.
            get { return m_bytes; }
        }

        /// <summary>
        /// Null while downloading and after a success; "404 Not Found" and the like for an HTTP error status.
        /// </summary>
        public string error
        {
            get { return m_error; }
        }

        public bool isDone
        {
            get { return m_isDone; }
        }

        public float progress
        {
            get { return m_progress; }
        }

        internal void Abort()
        {
            m_abort.Cancel();
        }

        private void Download(string url, Dictionary<string, string> headers)
        {
            byte[] body = null;
            string failure = null;
            try
            {
                using (HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url))
                {
                    if (headers != null)
                    {
                        foreach (KeyValuePair<string, string> header in headers)
                        {
                            request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                        }
                    }
                    using (HttpResponseMessage response = s_client.Send(request, HttpCompletionOption.ResponseHeadersRead, m_abort.Token))
                    {
                        if (!response.IsSuccessStatusCode)
                        {
                            // For an error status the body is never read, so bytes ends up empty
                            // here, where Unity's WWW still gives the response body.
                            failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                        }
                        else
                        {
                            body = Read(response);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                failure = exception.Message;
            }
            if (!m_abort.IsCancellationRequested)
            {
                PlayerLoop.Post(() => Finish(body, failure));
            }
        }

        private byte[] Read(HttpResponseMessage response)
        {
            long length = response.Content.Headers.ContentLength ?? 0;
            using (Stream stream = response.Content.ReadAsStream(m_abort.Token))
            using (MemoryStream buffer = new MemoryStream())
            {
                byte[] chunk = new byte[16384];
                int read;
                while ((read = stream.Read(chunk, 0, chunk.Length)) > 0)
                {
                    m_abort.Token.ThrowIfCancellationRequested();
                    buffer.Write(chunk, 0, read);
                    if (length > 0)
                    {
                        float fraction = Math.Min(1f, (float)buffer.Length / length);
                        PlayerLoop.Post(() => Report(fraction));
                    }
                }
                return buffer.ToArray();
            }
        }

        private void Report(float fraction)
        {
            if (m_isDone || m_abort.IsCancellationRequested || fraction <= m_progress)
            {
                return;
            }
            m_progress = fraction;
            Notify(m_onProgress);
        }

        private void Finish(byte[] body, string failure)
        {
            if (m_abort.IsCancellationRequested)
            {
                return;
            }
            m_bytes = body ?? new byte[0];
            m_error = failure;
            m_progress = 1f;
            m_isDone = true;
            Notify(m_onProgress);
            Notify(m_onDone);
        }

        private void Notify(Action<WWW> callback)
        {
            if (callback == null)
            {
                return;
            }
            try
            {
                callback(this);
            }
            catch (Exception exception)
            {
                Debug.LogException(exception);
            }
        }
    }
}
