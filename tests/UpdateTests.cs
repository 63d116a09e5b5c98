/*
 * Tests the content updaters against a LocalServer. FileUpdater reads a JSON manifest of file URLs
 * and versions, downloads only files newer than the versions in its saved table, and writes them
 * into persistentDataPath under the last segment of their URL. TestUpdater downloads one core data
 * bundle. xUnit builds a new instance per test, so the constructor gives each test a fresh save
 * folder and Dispose shuts that test's server down. Requests are taken from the server after each
 * run, so every check sees only the requests of the latest run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Mercury.UI;
using Mercury.Util;
using Mercury.Util.Storage;
using UnityEngine;
using Xunit;

public class UpdateTests : IDisposable
{
    private readonly LocalServer m_server = new LocalServer();
    private readonly string m_folder;

    public UpdateTests()
    {
        // Fresh points persistentDataPath at a new temporary folder, and downloaded files are read
        // back from that folder by name.
        m_folder = TestState.Fresh();
    }

    public void Dispose()
    {
        m_server.Dispose();
    }

    /// <summary>
    /// Points the updater at the server's manifest. The key fields name the stored version table
    /// and the UI context entries that hold the label and progress.
    /// </summary>
    private FileUpdater NewFileUpdater()
    {
        FileUpdater updater = new GameObject("FileUpdater").AddComponent<FileUpdater>();
        updater.fileListUrl = m_server.root + "files.json";
        updater.versionTableKey = "file_versions";
        updater.updateLabelKey = "update_label";
        updater.updateProgressKey = "update_progress";
        updater.fetchFileLabel = "Checking";
        updater.downloadFileLabel = "Downloading";
        return updater;
    }

    /// <summary>
    /// pathsAndVersions alternates path and version, so its length must be even, or reading i + 1
    /// goes out of range. For example, ("data/tv.bin", "1") becomes {"url": root + "data/tv.bin",
    /// "version": 1}. The version is written unquoted, so it must be numeric text.
    /// </summary>
    private void PutManifest(int androidVersionCode, params string[] pathsAndVersions)
    {
        List<string> files = new List<string>();
        for (int i = 0; i < pathsAndVersions.Length; i += 2)
        {
            files.Add("{\"url\": \"" + m_server.root + pathsAndVersions[i] + "\", \"version\": " + pathsAndVersions[i + 1] + "}");
        }
        string manifest = "{\"android_version_code\": " + androidVersionCode + ", \"files\": [" + string.Join(", ", files) + "]}";
        m_server.Put("/files.json", Encoding.UTF8.GetBytes(manifest));
    }

    /// <summary>
    /// Starts the update, pumps the server until the completion callback has set a status, and
    /// returns that status.
    /// </summary>
    private static UpdateStatus Update(BaseUpdater updater)
    {
        UpdateStatus? status = null;
        updater.StartUpdate(delegate(UpdateStatus result) { status = result; });
        LocalServer.RunUntil(delegate { return status.HasValue; });
        return status.Value;
    }

    /// <summary>
    /// Reads the saved version table, with an empty dictionary as the default when nothing is
    /// stored.
    /// </summary>
    private static Dictionary<string, int> VersionTable()
    {
        return Storage.Deserialize("file_versions", new Dictionary<string, int>());
    }

    /// <summary>
    /// Ordinal sorting makes the checks independent of request order. Taking the requests also
    /// clears them from the server, so the next run starts from an empty list.
    /// </summary>
    private List<string> SortedRequests()
    {
        List<string> requests = m_server.TakeRequests();
        requests.Sort(StringComparer.Ordinal);
        return requests;
    }

    [Fact]
    public void FileUpdaterDownloadsOnlyTheFilesNewerThanItsSavedVersions()
    {
        byte[] core = { 1, 2, 3 };
        byte[] tv = { 4, 5 };
        m_server.Put("/data/core_data", core);
        m_server.Put("/data/tv.bin", tv);
        PutManifest(BundleVersion.androidVersionCode, "data/core_data", "2", "data/tv.bin", "1");
        FileUpdater updater = NewFileUpdater();

        Assert.Equal(UpdateStatus.Success, Update(updater));
        // The first run fetches both files and the manifest, saves each file under its last path
        // segment, and records each version by that name. It leaves the label at "Downloading" and
        // the progress at 1.
        Assert.Equal(new[] { "/data/core_data", "/data/tv.bin", "/files.json" }, SortedRequests());
        Assert.Equal(core, File.ReadAllBytes(Path.Combine(m_folder, "core_data")));
        Assert.Equal(tv, File.ReadAllBytes(Path.Combine(m_folder, "tv.bin")));
        Assert.Equal(new Dictionary<string, int> { { "core_data", 2 }, { "tv.bin", 1 } }, VersionTable());
        Assert.Equal("Downloading", UIContext.Get<string>("update_label"));
        Assert.Equal(1f, UIContext.Get<float>("update_progress"));

        byte[] newTv = { 6 };
        m_server.Put("/data/tv.bin", newTv);
        // Only tv.bin's version rises, from 1 to 2, so the second run fetches just that file and
        // the manifest and overwrites the local copy.
        PutManifest(BundleVersion.androidVersionCode, "data/core_data", "2", "data/tv.bin", "2");
        Assert.Equal(UpdateStatus.Success, Update(updater));
        Assert.Equal(new[] { "/data/tv.bin", "/files.json" }, SortedRequests());
        Assert.Equal(newTv, File.ReadAllBytes(Path.Combine(m_folder, "tv.bin")));
        Assert.Equal(new Dictionary<string, int> { { "core_data", 2 }, { "tv.bin", 2 } }, VersionTable());
    }

    [Fact]
    public void FileUpdaterRefusesAFileThatWouldLandOutsidePersistentDataPath()
    {
        m_server.Put("/data/tv.bin", new byte[] { 4 });
        // The path "data/.." would resolve outside the save folder, so it is neither fetched nor
        // recorded. The update still succeeds, and the other file downloads normally.
        PutManifest(BundleVersion.androidVersionCode, "data/..", "1", "data/tv.bin", "1");

        Assert.Equal(UpdateStatus.Success, Update(NewFileUpdater()));
        Assert.Equal(new[] { "/data/tv.bin", "/files.json" }, SortedRequests());
        Assert.Equal(new Dictionary<string, int> { { "tv.bin", 1 } }, VersionTable());
    }

    [Fact]
    public void FileUpdaterFailsWithTheServerAndOnAnOutdatedAppAsksToGoOnOrQuit()
    {
        FileUpdater updater = NewFileUpdater();
        string tvFile = Path.Combine(m_folder, "tv.bin");

        m_server.Put("/data/tv.bin", new byte[] { 4 });
        // One missing file fails the whole run and records no version, not even tv.bin's. A
        // missing manifest also fails. tv.bin is deleted in case the failed run left it, so the
        // next part can show that it is not downloaded.
        PutManifest(BundleVersion.androidVersionCode, "data/missing.bin", "1", "data/tv.bin", "1");
        Assert.Equal(UpdateStatus.Fail, Update(updater));
        Assert.Empty(VersionTable());
        m_server.Remove("/files.json");
        Assert.Equal(UpdateStatus.Fail, Update(updater));
        File.Delete(tvFile);

        // When the manifest's version code is above the app's, the updater asks for confirmation
        // instead of finishing. Answering yes completes with Success after fetching only the
        // manifest, so no file is downloaded.
        PutManifest(BundleVersion.androidVersionCode + 1, "data/tv.bin", "1");
        m_server.TakeRequests();
        List<ShowConfirmationMessage> asked = TestScene.Listen<ShowConfirmationMessage>();
        UpdateStatus? status = null;
        updater.StartUpdate(delegate(UpdateStatus result) { status = result; });
        LocalServer.RunUntil(delegate { return asked.Count == 1; });
        Assert.Null(status);
        asked[0].yesCallback();
        Assert.Equal(UpdateStatus.Success, status);
        Assert.Equal(new[] { "/files.json" }, m_server.TakeRequests());
        Assert.False(File.Exists(tvFile));

        // Answering no makes the app request to quit on the next loop step, and the status
        // callback has not been called.
        status = null;
        updater.StartUpdate(delegate(UpdateStatus result) { status = result; });
        LocalServer.RunUntil(delegate { return asked.Count == 2; });
        asked[1].noCallback();
        PlayerLoop.Step();
        Assert.True(PlayerLoop.QuitRequested);
        Assert.Null(status);
    }

    [Fact]
    public void TestUpdaterStoresTheCoreDataBundleWhereTheNextStartLoadsIt()
    {
        // The bundle is only compared byte for byte with what lands on disk.
        byte[] bundle = { 80, 75, 5, 6 };
        m_server.Put("/bundles/core_data", bundle);
        TestUpdater updater = new GameObject("TestUpdater").AddComponent<TestUpdater>();
        updater.coreDataUrl = m_server.root + "bundles/core_data";
        updater.updateLabelKey = "core_label";
        updater.updateProgressKey = "core_progress";
        updater.downloadFileLabel = "Downloading";

        UpdateStatus? status = null;
        updater.StartUpdate(delegate(UpdateStatus result) { status = result; });
        // The label and zero progress are already set when StartUpdate returns, before the server
        // is pumped.
        Assert.Equal("Downloading", UIContext.Get<string>("core_label"));
        Assert.Equal(0f, UIContext.Get<object>("core_progress"));
        LocalServer.RunUntil(delegate { return status.HasValue; });

        Assert.Equal(UpdateStatus.Success, status);
        Assert.Equal(bundle, File.ReadAllBytes(Storage.BuildPath(Application.persistentDataPath, "core_data")));

        // A missing URL fails the update and leaves no file under that name.
        updater.coreDataUrl = m_server.root + "bundles/missing";
        Assert.Equal(UpdateStatus.Fail, Update(updater));
        Assert.False(File.Exists(Storage.BuildPath(Application.persistentDataPath, "missing")));
    }
}
