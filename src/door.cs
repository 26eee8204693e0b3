/*
 * Slides a pair of doors apart while the player is in range and back together when they leave. The
 * two doors move 1.7 units in opposite directions, along X when changeDirection is set and along Z
 * otherwise. status holds how far the doors are open, and each frame moves one step toward open or
 * closed.
 */
using UnityEngine;

public class door : MonoBehaviour
{
    public PlayerDetector PlayerDetector;
    public FpsControler FpsControler;
    public Transform doors1;
    public Transform doors2;
    public bool changeDirection;
    private float amplitude=1.7f;
    private float status;
    // Update is called once per frame
    void Update()
    {
        if (changeDirection)
        {
            if (PlayerDetector.playerDetected)
            {
                if (status < amplitude)
                {
                    // The step is 1.7 / (targetFPS / 4), with integer division in the divisor: at
                    // 60 FPS that is 1.7 / 15, so a full opening takes 15 frames, a quarter of a
                    // second.
                    doors1.position += new Vector3((amplitude/(FpsControler.targetFPS/4)),0,0);
                    doors2.position += new Vector3((-amplitude / (FpsControler.targetFPS / 4)), 0, 0);
                    status += amplitude / (FpsControler.targetFPS / 4);
                }
            }
            else
            {
                // Closing mirrors opening step for step, so the doors come back to about where
                // they started.
                if (status > 0)
                {
                    doors1.position += new Vector3((-amplitude / (FpsControler.targetFPS / 4)), 0, 0);
                    doors2.position += new Vector3((amplitude / (FpsControler.targetFPS / 4)), 0, 0);
                    status -= amplitude / (FpsControler.targetFPS / 4);
                }
            }
        }
        else
        {
            if (PlayerDetector.playerDetected)
            {
                if (status < amplitude)
                {
                    doors1.position += new Vector3(0, 0, (amplitude / (FpsControler.targetFPS/4)));
                    doors2.position += new Vector3(0, 0, (-amplitude / (FpsControler.targetFPS / 4)));
                    status += amplitude / (FpsControler.targetFPS / 4);
                }
            }
            else
            {
                if (status > 0)
                {
                    doors1.position += new Vector3(0, 0, (-amplitude / (FpsControler.targetFPS / 4)));
                    doors2.position += new Vector3(0, 0, (amplitude / (FpsControler.targetFPS / 4)));
                    status -= amplitude / (FpsControler.targetFPS / 4);
                }
            }
        }
    }
}
