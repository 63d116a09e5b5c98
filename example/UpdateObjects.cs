/*
 * Builds the update components at most once per process, and only when the UPDATE_SERVER
 * environment variable is non-empty. A single Updaters object gets a FileUpdater for the file
 * list, a TestUpdater for core data, and an UpdaterStarter. Both updaters build their URLs from
 * the same server root.
 */
using System;
using UnityEngine;

/// <summary>
/// Built only when the environment variable UPDATE_SERVER names an update server.
/// </summary>
public static class UpdateObjects
{
    /// <summary>
    /// Set only after a build actually happens.
    /// </summary>
    private static bool s_built;

    public static void Build()
    {
        string serverUrl = Environment.GetEnvironmentVariable("UPDATE_SERVER");
        // On an empty or missing variable, the method returns before setting s_built. A later call
        // with the variable set can therefore still build.
        if (string.IsNullOrEmpty(serverUrl) || s_built)
        {
            return;
        }
        s_built = true;
        // Adds a slash only when the value does not already end in one. A root ending in "data"
        // becomes "data/", so the file list is "data/files.json".
        string root = serverUrl.EndsWith("/") ? serverUrl : serverUrl + "/";

        GameObject updaters = new GameObject("Updaters");
        FileUpdater fileUpdater = updaters.AddComponent<FileUpdater>();
        fileUpdater.fileListUrl = root + "files.json";
        fileUpdater.versionTableKey = "file_versions";
        fileUpdater.updateLabelKey = "file_update_label";
        fileUpdater.updateProgressKey = "file_update_progress";
        fileUpdater.fetchFileLabel = "Checking for updates";
        fileUpdater.downloadFileLabel = "Downloading";

        TestUpdater coreDataUpdater = updaters.AddComponent<TestUpdater>();
        coreDataUpdater.coreDataUrl = root + "core_data";
        coreDataUpdater.updateLabelKey = "core_update_label";
        coreDataUpdater.updateProgressKey = "core_update_progress";
        coreDataUpdater.downloadFileLabel = "Downloading";
        // UpdaterStarter is added last, after both updaters are configured.
        updaters.AddComponent<UpdaterStarter>();
    }
}
