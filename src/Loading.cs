using UnityEngine;

/// <summary>
/// The loading scene's component: LoadScene shows the loading scene, which then loads the target.
/// </summary>
public class Loading : MonoBehaviour
{
    static string targetScene = "Cover";

    public float loadTime = 1f;
    public float progress;

    public static void LoadScene(string target, string loadingScene)
    {
        targetScene = target;
        Application.LoadLevel(loadingScene);
    }

    void Update()
    {
        progress += Time.unscaledDeltaTime / loadTime;
        if (progress >= 1 && targetScene != null)
        {
            Application.LoadLevel(targetScene);
            targetScene = null;
        }
    }
}
