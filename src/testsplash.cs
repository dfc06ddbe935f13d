/*
 * Splash scene that keeps the screen awake and loads build scene 1 after six seconds.
 */
using UnityEngine;

public class testsplash : MonoBehaviour {


    void Start()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        // Invoke counts scaled time, so this reset lets the six-second delay elapse.
        Time.timeScale = 1;
        Invoke("levelload", 6f);
    }
    public void levelload()
    {
        Application.LoadLevel(1);
    }
    void Update()
    {
        
    }
}
