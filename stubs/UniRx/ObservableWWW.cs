// Stand-in for UniRx's ObservableWWW: an HTTP GET through the WWW stand-in (HttpClient); progress and the result reach the subscriber on the player loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using UnityEngine;
using Rx = System.Reactive.Linq.Observable;

namespace UniRx
{
    public static class ObservableWWW
    {
        public static IObservable<string> Get(string url, Dictionary<string, string> headers = null, IProgress<float> progress = null)
        {
            return Rx.Select(GetAndGetBytes(url, headers, progress), bytes =>
            {
                using (StreamReader reader = new StreamReader(new MemoryStream(bytes), Encoding.UTF8, true))
                {
                    return reader.ReadToEnd();
                }
            });
        }

        /// <summary>
        /// Cold: each subscription downloads anew; an HTTP error ends it with an HttpRequestException.
        /// </summary>
        public static IObservable<byte[]> GetAndGetBytes(string url, Dictionary<string, string> headers = null, IProgress<float> progress = null)
        {
            return Rx.Create<byte[]>(observer =>
            {
                Action<WWW> onProgress = null;
                if (progress != null)
                {
                    onProgress = www => progress.Report(www.progress);
                }
                WWW request = new WWW(url, headers, onProgress, www =>
                {
                    if (!string.IsNullOrEmpty(www.error))
                    {
                        observer.OnError(new HttpRequestException(www.error));
                        return;
                    }
                    observer.OnNext(www.bytes);
                    observer.OnCompleted();
                });
                return System.Reactive.Disposables.Disposable.Create(request.Abort);
            });
        }
    }
}
