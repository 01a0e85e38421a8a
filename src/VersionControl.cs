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
    private string urlStr = "http://www.versions.example/csversion.txt";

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
    private void Start()
    {
        // The request starts here and runs on its own; Start neither waits for it nor reads its
        // result.
        WWW www = new WWW(urlStr);
        // These flags are static, so every instance shares them and they outlive this component.
        isDownloadVersion = true;
        isDownloadOK = true;
        isVersionOK = true;
    }

    // Update is called once per frame
    private void Update()
    {

    }
}
