/*
 * Updates the app's downloadable files in a chained sequence: check connectivity, fetch and parse
 * the remote file list, compare the installed Android version code, check connectivity again, then
 * download files whose listed version is newer than the stored one. FetchFileList stores the
 * parsed list in m_meta, which CheckVersion and DownloadFiles read afterwards, so that order is
 * required. Progress labels and values go to UIContext under the configured keys. The result
 * reaches the caller through the callback as Success or Fail.
 */
using UniRx;

using UnityEngine;
using UnityEngine.UI;

using Mercury;
using Mercury.Util.Storage;
using Mercury.UI;
using Mercury.Event;

using Utilities;
using System.Collections.Generic;
using System;
using System.IO;

//Should only use when for receiving file update from the web server
public class FileUpdater : BaseUpdater
{
	public string fileListUrl		= string.Empty;
	public string testFileListUrl	= string.Empty;
	/// <summary>
	/// Storage key of the file-name-to-version table; DownloadFiles loads it on each call and saves
	/// it once every download has finished.
	/// </summary>
	public string versionTableKey	= string.Empty;
	public string updateLabelKey	= string.Empty;
	public string updateProgressKey	= string.Empty;
	public string fetchFileLabel	= string.Empty;
	public string downloadFileLabel	= string.Empty;

	private UpdateComplete	m_callback 			= null;
	private UpdateMetadata	m_meta				= null;

	/// <summary>
	/// Keyed by file name only, so two URLs ending in the same name share one entry and one saved
	/// file.
	/// </summary>
	private Dictionary<string, int> m_versionTable = null;

	private void OnDestroy()
	{
		UIContext.Remove(updateLabelKey);
		UIContext.Remove(updateProgressKey);
	}

	private string ExtractFileName(string url)
	{
		// Takes the text after the last '/'. For example, "a/b/c.dat" gives "c.dat"; with no
		// slash, the index is -1 and the whole url is returned.
		int index = url.LastIndexOf('/');
		return url.Substring(index + 1);
	}

	private static bool IsInsideFolder(string baseFolder, string path)
	{
		try
		{
			// Adding a separator to the trimmed root stops "/data/app" from matching
			// "/data/apple/x". Both sides are full paths, so ".." segments are resolved before the
			// prefix check.
			string root = Path.GetFullPath(baseFolder).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
			return Path.GetFullPath(path).StartsWith(root, StringComparison.Ordinal);
		}
		catch (Exception)
		{
			// Any failure while resolving the paths counts as outside the folder.
			return false;
		}
	}

	private IObservable<byte[]> DownloadFiles(bool validForUpdate)
	{
		m_versionTable = Storage.Deserialize(versionTableKey, new Dictionary<string, int>());

		return Observable.Create<byte[]>(observer =>
		{
			var downloadFileList = new List<IObservable<byte[]>>();

			if (validForUpdate)
			{
				var fileList = m_meta.FileList;

				for (int i = 0; i < fileList.Count; i++)
				{
					var pair = fileList[i];

					var url = pair.url;
					var fileVersion = pair.version;
					var fileName = ExtractFileName(url);

					int currentVersion = -1;
					// A missing entry means the file is downloaded. For example, a stored 3
					// against a listed 3 is skipped, while a listed 4 is fetched.
					if (m_versionTable.TryGetValue(fileName, out currentVersion) && currentVersion >= fileVersion)
						continue;

					var filePath = Storage.BuildPath(Application.persistentDataPath, fileName);
					// Files whose built path resolves outside the persistent data folder are
					// skipped.
					if (!IsInsideFolder(Application.persistentDataPath, filePath))
						continue;

					var notifier = new ScheduledNotifier<float>();
					notifier.Subscribe(x => {
						UIContext.Store(updateLabelKey, downloadFileLabel, false);
						UIContext.Store(updateProgressKey, x, false); });

					var bytesDownload = ObservableWWW.GetAndGetBytes(url, null, notifier);

					// Runs when the bytes arrive. The file is written before its version is
					// recorded, so a table entry only advances for files that were written.
					var saveFile = bytesDownload.Do(bytes =>
					{
						// save file
						Storage.StorageService.Write(
							filePath,
							bytes);

						// update version in table
						if (m_versionTable.ContainsKey(fileName))
							m_versionTable[fileName] = fileVersion;
						else
							m_versionTable.Add(fileName, fileVersion);
					});

					downloadFileList.Add(saveFile);
				}

				// Downloads run merged. The table is saved and a single null is emitted only on
				// completion; an error goes to the observer and skips the save.
				Observable.Merge(downloadFileList)
				.DoOnCompleted(() =>
				{
					// save version table
					Storage.Serialize(versionTableKey, m_versionTable);

					observer.OnNext(null);
					observer.OnCompleted();
				})
				.Subscribe(_ => { }, observer.OnError);
			}
			else
			{
				// Without a valid update, completes immediately without touching the network or
				// the version table.
				observer.OnNext(null);
				observer.OnCompleted();
			}

			return Disposable.Empty;
		});
    }

	private IObservable<string> FetchFileList()
	{
		var notifier = new ScheduledNotifier<float>();
		notifier.Subscribe(x => { 
			UIContext.Store(updateLabelKey, fetchFileLabel, false);
			UIContext.Store(updateProgressKey, x, false);
		});

		var fetchFile = ObservableWWW.Get(fileListUrl, null, notifier);

		return fetchFile.Do(result => 
        {
            // The parsed metadata is kept as shared state for the next steps.
            m_meta = UpdateMetadata.Deserialize(result);    
        });
	}

	private IObservable<bool> CheckVersion()
	{
		return Observable.Create<bool>(observer =>
		{
			if (m_meta == null)
			{
				observer.OnError(null);
				return Disposable.Empty;
			}

			// For example, an installed 12 against a listed 12 emits true, so downloads run. An
			// installed 11 shows the dialog: Yes emits false, so DownloadFiles downloads nothing,
			// and No quits the app.
			if(BundleVersion.androidVersionCode >= m_meta.AndroidVersionCode)
			{
				observer.OnNext(true);
				observer.OnCompleted();
			}
			else
			{
				Messenger.Instance.QueueMessage(new ShowConfirmationMessage
				{
					title = "Attention",
					message = "There's a new version available!\nPlease update to receive new content.\nContinue?",
					yesCallback = () =>
					{
						observer.OnNext(false);
						observer.OnCompleted();
					},
					noCallback = () =>
					{
						Application.Quit();
					},
				});
			}

			return Disposable.Empty;
		});
	}

	private IObservable<bool> CheckConnection()
    {
        return Observable.Create<bool>(observer => 
        {
            if (ConnectionCheck.IsConnectionAvailable())
            {
                observer.OnNext(true);
                observer.OnCompleted();
            }
            else
            {
                // With no connection, the error ends the chain and the callback receives Fail.
                observer.OnError(new TimeoutException());
            }

            return Disposable.Empty;
        });
    }

	public override void StartUpdate(UpdateComplete callback)
	{
		m_callback = callback;

		// Each SelectMany starts its step only after the previous one emits. Of the carried
		// results, only checkVersion is read, to decide whether DownloadFiles downloads.
		CheckConnection()
            .SelectMany(checkCon1 => FetchFileList(), (checkCon1, fetchFile) => new { checkCon1, fetchFile })
            .SelectMany(a => CheckVersion(), (a, checkVersion) => new { a, checkVersion })
            .SelectMany(a => CheckConnection(), (a, checkCon2) => new { a, checkCon2 })
            .SelectMany(a => DownloadFiles(a.a.checkVersion), 
                        (a, download) => new { 
                            a.a.a.checkCon1,
                            a.a.a.fetchFile,
                            a.a.checkVersion,
                            a.checkCon2,
                            download
                        })
            .Subscribe(x => 
            {
                // DownloadFiles emits once, so Success is reported once per completed run.
                if(m_callback != null)
                    m_callback(UpdateStatus.Success);
            },
            ex => 
            {
                if(m_callback != null)
                    m_callback(UpdateStatus.Fail);
            });
	}
	
}
