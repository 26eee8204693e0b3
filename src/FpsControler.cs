/*
 * Loads the saved FPS target, 60 if none is stored, and applies it every frame; other scripts use
 * it to turn seconds into frame counts.
 */
using UnityEngine;

public class FpsControler : MonoBehaviour
{
    public int targetFPS = 60; // Set the target FPS value

    private void Awake()
    {
        targetFPS= PlayerPrefs.GetInt("fps", 60);
    }
    void Update()
    {
        Application.targetFrameRate = targetFPS;
    }
}
