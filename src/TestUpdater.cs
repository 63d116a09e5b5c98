/*
 * Downloads the file at coreDataUrl, publishing its progress to UIContext each frame. On success
 * it writes the bytes to storage under the URL's last path segment, then reports Success or Fail
 * to the callback given to StartUpdate. OnDestroy removes both UI keys.
 */
using System.Collections;
using Mercury.UI;
using Mercury.Util.Storage;
using UnityEngine;

public class TestUpdater : BaseUpdater
{
    public string coreDataUrl;
    public string updateLabelKey;
    public string updateProgressKey;
    public string downloadFileLabel;

    private UpdateComplete m_callback;

    private void OnDestroy()
    {
        UIContext.Remove(updateLabelKey);
        UIContext.Remove(updateProgressKey);
    }

    private string ExtractFileName(string url)
    {
        var lastPos = url.LastIndexOf('/');
        return url.Substring(lastPos + 1);
    }

    private IEnumerator DownloadFilesCo()
    {
        var fileName = ExtractFileName(coreDataUrl);
        var www = new WWW(coreDataUrl);
    
        do
        {
            UIContext.Store(updateProgressKey, www.progress, false);
            yield return null;
        } while (!www.isDone);

        if (string.IsNullOrEmpty(www.error))
        {
            Storage.Write(www.bytes, fileName);
        }

        if (m_callback != null)
        {
            // A null or empty error counts as success.
            m_callback(string.IsNullOrEmpty(www.error) ? UpdateStatus.Success : UpdateStatus.Fail);
        }
    }

    private void DownloadFiles()
    {
        UIContext.Store(updateLabelKey, downloadFileLabel, false);
        StartCoroutine(DownloadFilesCo());
    }
	
    public override void StartUpdate(UpdateComplete callback)
    {
        m_callback = callback;
        DownloadFiles();
    }
}
