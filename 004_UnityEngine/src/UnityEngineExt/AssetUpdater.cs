using System;
using System.Collections;
using System.IO;
using UnityEngine;
using UnityEngine.Networking;

namespace UnityEngineExt
{
    /// <summary>State of one asset update, read each frame by the start screen.</summary>
    public class AssetUpdateRequest
    {
        public string version;
        public float progress;
        public string message;
        public bool isDone;
        public bool success;
    }

    /// <summary>
    /// Hot update of the asset folder. The local version is the newer of the database in the updated
    /// folder and the shipped one; the remote version is that of the database at url. When the remote
    /// one is newer, every file it lists, then the database itself, is fetched into the updated folder,
    /// where AssetManager.Reinit finds them. Messages are string-table keys passed through getString.
    /// </summary>
    public static class AssetUpdater
    {
        public static AssetUpdateRequest Update(string streamingPath, string dataPath, string url, Func<string, string> getString)
        {
            var request = new AssetUpdateRequest();
            AssetRunner.Run(Run(request, streamingPath, dataPath, url.TrimEnd('/'), getString));
            return request;
        }

        static IEnumerator Run(AssetUpdateRequest request, string streamingPath, string dataPath, string url, Func<string, string> getString)
        {
            string databaseName = Path.GetFileName(streamingPath);
            string updatedPath = Path.Combine(dataPath, databaseName);
            string shipped = ReadVersion(streamingPath), updated = ReadVersion(updatedPath);
            request.version = updated != null && Newer(updated, shipped) ? updated : shipped;
            request.message = getString("UPDATE_CHECKING");
            yield return null;

            UnityWebRequest www = UnityWebRequest.Get(url + "/" + databaseName);
            www.timeout = 10;
            yield return www.SendWebRequest();
            if (www.isNetworkError || www.isHttpError)
            {
                Fail(request, getString, url + "/" + databaseName, www.error);
                yield break;
            }
            string remoteText = www.downloadHandler.text;
            AssetDatabase remote = AssetDatabase.Parse(remoteText);
            if (Newer(remote.version, request.version))
            {
                for (int i = 0; i < remote.files.Count; i++)
                {
                    request.message = getString("UPDATE_DOWNLOADING");
                    request.progress = (float)i / remote.files.Count;
                    www = UnityWebRequest.Get(url + "/" + remote.files[i]);
                    www.timeout = 10;
                    yield return www.SendWebRequest();
                    if (www.isNetworkError || www.isHttpError)
                    {
                        Fail(request, getString, url + "/" + remote.files[i], www.error);
                        yield break;
                    }
                    string target = Path.Combine(dataPath, remote.files[i]);
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    File.WriteAllBytes(target, www.downloadHandler.data);
                }
                // The database goes last, so an interrupted update keeps the old version and runs again.
                Directory.CreateDirectory(dataPath);
                File.WriteAllText(updatedPath, remoteText);
                request.version = remote.version;
                request.message = getString("UPDATE_DONE");
            }
            else
            {
                request.message = getString("UPDATE_LATEST");
            }
            request.progress = 1f;
            request.success = true;
            request.isDone = true;
        }

        static void Fail(AssetUpdateRequest request, Func<string, string> getString, string address, string error)
        {
            Debug.LogError("Asset update failed: " + address + " " + error);
            request.message = getString("UPDATE_FAILED");
            request.isDone = true;
        }

        static string ReadVersion(string databasePath)
        {
            return File.Exists(databasePath) ? AssetDatabase.Parse(File.ReadAllText(databasePath)).version : null;
        }

        /// <summary>Compares dotted numbers part by part, e.g. "1.10" is newer than "1.9".</summary>
        static bool Newer(string a, string b)
        {
            string[] x = (a ?? "0").Split('.'), y = (b ?? "0").Split('.');
            for (int i = 0; i < Math.Max(x.Length, y.Length); i++)
            {
                long p = i < x.Length ? long.Parse(x[i]) : 0, q = i < y.Length ? long.Parse(y[i]) : 0;
                if (p != q)
                    return p > q;
            }
            return false;
        }
    }
}
