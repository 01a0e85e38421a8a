using System.Collections;
using UnityEngine;

public class VersionControl : MonoBehaviour
{

    /// <summary>
    /// 可更新版本.
    /// </summary>
    public const int GAME_VERSION = 3;

    /// <summary>
    /// 版本文件URL.
    /// </summary>
    public string urlStr = "http://www.versions.example/csversion.txt";

    /// <summary>
    /// 已经从网络获取了版本文件ks.
    /// </summary>
    public static bool isDownloadVersion = false;

    /// <summary>
    /// 下载的文件OK.
    /// </summary>
    public static bool isDownloadOK = false;

    public static bool isVersionOK = false;

    /// <summary>
    /// The now load version.
    /// </summary>
    public static int nowLoadVersion = 0;

    /// <summary>
    /// The start load IP time.
    /// </summary>
    private float startLoadIPTime = 0;

    // Use this for initialization
    private IEnumerator Start()
    {
        WWW www = new WWW(urlStr);
        yield return www;
        // These flags are static, so every instance shares them and they outlive this component.
        isDownloadVersion = true;
        isDownloadOK = www.error == null;
        int.TryParse(www.text.Trim(), out nowLoadVersion);
        isVersionOK = nowLoadVersion <= GAME_VERSION;
    }

    // Update is called once per frame
    private void Update()
    {

    }
}
