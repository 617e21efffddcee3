using UnityEngine;
using System.Collections;

/// <summary>
/// Splash screen that sets the target frame rate on Awake, waits delay seconds, then loads the
/// scene named by nextLevelName.
/// </summary>
public class SplashScreen : MonoBehaviour {
    public int delay = 10;
    public int targetFPS = 60;
    public string nextLevelName = "scene";
	
    void Awake()
    {
		Application.targetFrameRate = targetFPS;
    }
	
    void Start()
    {
        // The coroutine is started by name, so the string must match the method name exactly.
        StartCoroutine("ShowSplashScreen");
    }
	
    IEnumerator ShowSplashScreen()
    {
        // delay is in seconds; at the default 10 the next scene loads ten seconds after Start.
        yield return new WaitForSeconds(delay);
        Application.LoadLevel(nextLevelName);
    }
}
