/*
 * Downloads a fixed set of AssetBundles from paths under RoomData.gameconfigChallengeJson and
 * keeps each loaded bundle in its own public field on a persistent singleton. Each SetDownload
 * coroutine builds a URL, waits on a WWW request and stores the bundle on success. On an error, or
 * when the timeout check trips, it calls DeleteAndReDownLoad, which wipes the bundle cache and
 * cached files and shows a reconnect prompt. The campaign coroutine also derives an id from the
 * current chapter's boss pack name to set the head color, while the ToViewWeb variants only log
 * errors.
 */
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// 加载AssetBundle
/// </summary>
sealed class LoadAssetFromAssetBundle : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake and read through Instance; it stays null until an instance has
    /// awoken.
    /// </summary>
    static LoadAssetFromAssetBundle instance;
    /// <summary>
    /// Both card coroutines write this field, so the last successful download wins; every other
    /// bundle field is written the same way by its own coroutine.
    /// </summary>
    public AssetBundle bundle;
    public AssetBundle bundleGod;
    public AssetBundle bundleDialog;
    public AssetBundle bundleSound;
    public AssetBundle bundleItem;
    public AssetBundle bundleCampaign;
    public AssetBundle bundleSkill;
    public static LoadAssetFromAssetBundle Instance { get { return instance; } }
    /// <summary>
    /// A second copy destroys its own GameObject and returns before touching instance; the survivor
    /// is kept across scene loads, so its bundles persist too.
    /// </summary>
    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }

        instance = this;
        DontDestroyOnLoad(gameObject);
    }



    /// <summary>
    /// Must be started with StartCoroutine; the URL is the config prefix followed by
    /// BundleImg/card0.
    /// </summary>
    public IEnumerator SetDownloadCardImg()
    {
        var dataImgJ = RoomData.gameconfigChallengeJson + "BundleImg/card0";
        WWW bundel = new WWW(dataImgJ);
        // If Time.time passes the start by more than 2 while the request is unfinished, the loop
        // disposes the request and runs the reset path.
        float startDownloadTime = Time.time;
        bool updateDone = false;
        int timeout = 2;
        // Yielding the WWW object suspends the coroutine until the request reports done.
        yield return bundel;
        while (bundel.isDone == false)
        {
            if (Time.time - startDownloadTime > timeout && updateDone == false)
            {
                bundel.Dispose();
                DeleteAndReDownLoad();
                break;
            }
            yield return bundel;
        }
        // 有错误的话 删除旧的bundleVersion.bytes再进行下载
        if (bundel.error != null)
        {
            // On failure the error text is logged, the field keeps its previous value and the
            // reset prompt is shown.
            Debug.LogError(bundel.error);
            DeleteAndReDownLoad();
        }
        else
        {
            bundle = bundel.assetBundle;
        }
    }

    /// <summary>
    /// Same flow as SetDownloadCardImg, for BundleImg/god0 into bundleGod.
    /// </summary>
    public IEnumerator SetDownloadGodImg()
    {
        var dataImgJ = RoomData.gameconfigChallengeJson + "BundleImg/god0";
        WWW bundel = new WWW(dataImgJ);
        float startDownloadTime = Time.time;
        bool updateDone = false;
        int timeout = 2;
        yield return bundel;
        while (bundel.isDone == false)
        {
            if (Time.time - startDownloadTime > timeout && updateDone == false)
            {
                bundel.Dispose();
                DeleteAndReDownLoad();
                break;
            }
            yield return bundel;
        }
        // 有错误的话 删除旧的bundleVersion.bytes再进行下载
        if (bundel.error != null)
        {
            Debug.LogError(bundel.error);
            DeleteAndReDownLoad();

        }
        else
        {
            bundleGod = bundel.assetBundle;
        }
    }

    public IEnumerator SetDownloadDialogImg()
    {
        var dataImgJ = RoomData.gameconfigChallengeJson + "BundleImg/dialog.bundle";
        WWW bundel = new WWW(dataImgJ);
        float startDownloadTime = Time.time;
        bool updateDone = false;
        int timeout = 2;
        yield return bundel;
        while (bundel.isDone == false)
        {
            if (Time.time - startDownloadTime > timeout && updateDone == false)
            {
                bundel.Dispose();
                DeleteAndReDownLoad();
                break;
            }

            yield return bundel;
        }
        // 有错误的话 删除旧的bundleVersion.bytes再进行下载
        if (bundel.error != null)
        {
            Debug.LogError(bundel.error);
            DeleteAndReDownLoad();

        }
        else
        {
            bundleDialog = bundel.assetBundle;
        }
    }
    /// <summary>
    /// Same flow, but from the BundleSound folder into bundleSound.
    /// </summary>
    public IEnumerator SetDownloadSound()
    {
        var dataImgJ = RoomData.gameconfigChallengeJson + "BundleSound/sound.bundle";
        WWW bundel = new WWW(dataImgJ);
        float startDownloadTime = Time.time;
        bool updateDone = false;
        int timeout = 2;
        yield return bundel;
        while (bundel.isDone == false)
        {
            if (Time.time - startDownloadTime > timeout && updateDone == false)
            {
                bundel.Dispose();
                DeleteAndReDownLoad();
                break;
            }
            yield return bundel;
        }
        // 有错误的话 删除旧的bundleVersion.bytes再进行下载
        if (bundel.error != null)
        {
            Debug.LogError(bundel.error);
            DeleteAndReDownLoad();
        }
        else
        {
            bundleSound = bundel.assetBundle;
        }
    }

    public IEnumerator SetDownloadItemImg()
    {
        var dataImgJ = RoomData.gameconfigChallengeJson + "BundleImg/item.bundle";
        WWW bundel = new WWW(dataImgJ);
        float startDownloadTime = Time.time;
        bool updateDone = false;
        int timeout = 2;
        yield return bundel;
        while (bundel.isDone == false)
        {
            if (Time.time - startDownloadTime > timeout && updateDone == false)
            {
                bundel.Dispose();
                DeleteAndReDownLoad();
                break;
            }

            yield return bundel;
        }
        // 有错误的话 删除旧的bundleVersion.bytes再进行下载
        if (bundel.error != null)
        {
            Debug.LogError(bundel.error);
            DeleteAndReDownLoad();

        }
        else
        {
            bundleItem = bundel.assetBundle;
        }
    }
    /// <summary>
    /// Net.ClientState.bossPacks must be set and indexable by chapter; DeleteAndReDownLoad nulls
    /// it, so calling this before it is refilled fails on the first line.
    /// </summary>
    public IEnumerator SetDownloadCampaignImg()
    {
        // Only the last path segment is kept as the file name, so "a/b/2305.bundle" yields
        // "2305.bundle".
        string[] url = Net.ClientState.bossPacks[Net.ClientState.chapter].ToString().Split('/');
        var dataImgJ = url[url.Length - 1];
        var nameParts = dataImgJ.Split('.');
        // The id is the first two characters of the name before the first dot, e.g. "2305" gives
        // 23; 4091 and 4092 take three characters, giving 409. A name shorter than two characters
        // makes Substring throw, and non-digits make int.Parse throw.
        var strId = nameParts[0].Substring(0, 2);
        if (nameParts[0] == "4091" || nameParts[0] == "4092")
        {
            strId = nameParts[0].Substring(0, 3);
        }
        int id = int.Parse(strId);
        int level = 0;

        string dataImg = RoomData.gameconfigChallengeJson + "Bosstexture/" + dataImgJ;
        WWW bundel = new WWW(dataImg);
        float startDownloadTime = Time.time;
        bool updateDone = false;
        int timeout = 2;
        yield return bundel;
        while (bundel.isDone == false)
        {
            if (Time.time - startDownloadTime > timeout && updateDone == false)
            {
                bundel.Dispose();
                DeleteAndReDownLoad();
                break;
            }

            yield return bundel;
        }
        // 有错误的话 删除旧的bundleVersion.bytes再进行下载
        if (bundel.error != null)
        {
            Debug.LogError(bundel.error);
            DeleteAndReDownLoad();
        }
        else
        {
            bundleCampaign = bundel.assetBundle;
            // With level 0 the color key is the id itself; otherwise it is id*10+level, e.g. id 23
            // with level 1 gives 231. When the key is absent, TryGetValue sets headColor to its
            // type's default.
            if (level == 0)
            {
                TypeManager.dictColor.TryGetValue(id, out Net.ClientState.headColor);
            }
            else
            {
                TypeManager.dictColor.TryGetValue((id * 10 + level), out Net.ClientState.headColor);
            }
        }
    }
    public IEnumerator SetDownloadSkillImg()
    {
        var dataImgJ = RoomData.gameconfigChallengeJson + "BundleImg/skill.bundle";
        WWW bundel = new WWW(dataImgJ);
        float startDownloadTime = Time.time;
        bool updateDone = false;
        int timeout = 2;
        yield return bundel;
        while (bundel.isDone == false)
        {
            if (Time.time - startDownloadTime > timeout && updateDone == false)
            {
                bundel.Dispose();
                DeleteAndReDownLoad();
                break;
            }
            yield return bundel;
        }
        // 有错误的话 删除旧的bundleVersion.bytes再进行下载
        if (bundel.error != null)
        {
            Debug.LogError(bundel.error);
            DeleteAndReDownLoad();

        }
        else
        {
            bundleSkill = bundel.assetBundle;
        }
    }
    /// <summary>
    /// Resets local download state rather than retrying: clears Unity's AssetBundle cache, removes
    /// bundleVersion.bytes and link.bytes from persistentDataPath, nulls the pack and link lists,
    /// then offers reconnect or exit through ThongBao with localized texts. File.Delete does
    /// nothing when a file is absent.
    /// </summary>
    void DeleteAndReDownLoad()
    {
        Caching.CleanCache();//清除缓存ｂｕｎｄｌｅ
        File.Delete(Application.persistentDataPath + "/bundleVersion.bytes");
        File.Delete(Application.persistentDataPath + "/link.bytes");
        Net.ClientState.bossPacks = null;
        Net.ClientState.bundleLinks = null;
        ThongBao.Instance.ShowInfoReconnect(LanguageManager.GetText("disconnectionLog"), LanguageManager.GetText("tryAgain"), LanguageManager.GetText("textExit"));

    }


    /// <summary>
    /// Like SetDownloadCardImg but with no timeout or reset: an error is only logged and bundle
    /// keeps its previous value.
    /// </summary>
    public IEnumerator SetDownloadCardImgToViewWeb()
    {
        var dataImgJ = RoomData.gameconfigChallengeJson + "BundleImg/card0";
        WWW bundel = new WWW(dataImgJ);

        yield return bundel;
        while (bundel.isDone == false)
        {
            yield return bundel;
        }
        if (bundel.error != null)
        {
            Debug.LogError(bundel.error);
        }
        else
        {
            bundle = bundel.assetBundle;
        }
    }

    /// <summary>
    /// Same as the card variant, for god0 into bundleGod.
    /// </summary>
    public IEnumerator SetDownloadGodImgToViewWeb()
    {
        var dataImgJ = RoomData.gameconfigChallengeJson + "BundleImg/god0";
        WWW bundel = new WWW(dataImgJ);
        yield return bundel;
        while (bundel.isDone == false)
        {
            yield return bundel;
        }
        if (bundel.error != null)
        {
            Debug.LogError(bundel.error);

        }
        else
        {
            bundleGod = bundel.assetBundle;
        }
    }
    /// <summary>
    /// Same again, for skill.bundle into bundleSkill.
    /// </summary>
    public IEnumerator SetDownloadSkillImgToViewWeb()
    {
        var dataImgJ = RoomData.gameconfigChallengeJson + "BundleImg/skill.bundle";
        WWW bundel = new WWW(dataImgJ);
        yield return bundel;
        while (bundel.isDone == false)
        {
            yield return bundel;
        }
        if (bundel.error != null)
        {
            Debug.LogError(bundel.error);

        }
        else
        {
            bundleSkill = bundel.assetBundle;
        }
    }
}
