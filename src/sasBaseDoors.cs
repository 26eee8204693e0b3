/*
 * Slides the base-side pair of airlock doors open or shut according to the open flag, which the
 * airlock monitor sets, and reports isClose once they are fully shut. Each frame moves both doors
 * 1.7 / targetFPS units in opposite directions, along X when changeDirection is set and along Z
 * otherwise. A full move therefore takes about one second at any FPS setting. status tracks the
 * opening distance.
 */
using UnityEngine;
using UnityEngine.UI;

public class sasBaseDoors : MonoBehaviour
{
    public FpsControler FpsControler;
    public Transform doors1;
    public Transform doors2;
    public bool changeDirection;
    private float amplitude = 1.7f;
    private float status;
    /// <summary>
    /// Starts open, so the base side can be passed before the first cycle.
    /// </summary>
    public bool open=true;
    public bool isClose;
    private void Update()
    {
        if (changeDirection)
        {
            if (open)
            {
                // Cleared as soon as open is set, before the doors have moved.
                isClose = false;
                if (status < amplitude)
                {
                    doors1.position += new Vector3(amplitude / (FpsControler.targetFPS), 0, 0);
                    doors2.position += new Vector3(-amplitude / (FpsControler.targetFPS), 0, 0);
                    status += amplitude / (FpsControler.targetFPS);
                }
            }
            else
            {
                if (status > 0)
                {
                    doors1.position += new Vector3(-amplitude / (FpsControler.targetFPS), 0, 0);
                    doors2.position += new Vector3(amplitude / (FpsControler.targetFPS), 0, 0);
                    status -= amplitude / (FpsControler.targetFPS);
                    isClose = false;
                }
                else
                {
                    // isClose becomes true only after closing has brought status to zero or below;
                    // the monitor waits for this before starting its timer.
                    isClose = true;
                }
            }
        }
        else
        {
            if (open)
            {
                isClose = false;
                if (status < amplitude)
                {
                    doors1.position += new Vector3(0, 0, (amplitude / (FpsControler.targetFPS)));
                    doors2.position += new Vector3(0, 0, (-amplitude / (FpsControler.targetFPS)));
                    status += amplitude / (FpsControler.targetFPS);
                }
            }
            else
            {
                if (status > 0)
                {
                    doors1.position += new Vector3(0, 0, (-amplitude / (FpsControler.targetFPS)));
                    doors2.position += new Vector3(0, 0, (amplitude / (FpsControler.targetFPS)));
                    status -= amplitude / (FpsControler.targetFPS);
                    isClose = false;
                }
                else
                {
                    isClose = true;
                }
            }
        }
    }
}
