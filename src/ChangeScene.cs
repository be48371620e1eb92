using UnityEngine;

/// <summary>
/// Leaves the current scene for another after a few seconds of real time, remembering the scene
/// it leaves in lastSceneName.
/// </summary>
public class ChangeScene : MonoBehaviour
{
    public static string lastSceneName = string.Empty;

    public string targetScene;
    public float waitTime;

    public static void StartChange(string sceneName, float time)
    {
        // A change already under way is kept; a second button press does not start another.
        if (FindObjectOfType<ChangeScene>() != null)
        {
            return;
        }
        ChangeScene change = new GameObject("ChangeScene").AddComponent<ChangeScene>();
        change.targetScene = sceneName;
        change.waitTime = time;
    }

    void Update()
    {
        waitTime -= Time.unscaledDeltaTime;
        if (waitTime <= 0 && targetScene != null)
        {
            lastSceneName = Application.loadedLevelName;
            Application.LoadLevel(targetScene);
            targetScene = null;
        }
    }
}
