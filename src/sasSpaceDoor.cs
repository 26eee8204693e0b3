/*
 * Swings the space-side airlock door 110 degrees about Y over targetFPS frames, about one second,
 * while open is set, and swings it back when open is cleared. It reports isClose once the door is
 * fully shut.
 */
using UnityEngine;

public class sasSpaceDoor : MonoBehaviour
{
    public FpsControler FpsControler;
    private float amplitude = 110;
    public Transform door;
    private float status;
    public bool open = false;
    /// <summary>
    /// Starts true because the door starts shut, so the monitor can begin a cycle before this door
    /// has ever moved.
    /// </summary>
    public bool isClose = true; 
    private void Update()
    {
        if (open)
        {
            isClose = false;
            if (status < amplitude)
            {
                Vector3 angles = door.eulerAngles;
                angles.y += amplitude / FpsControler.targetFPS;
                door.eulerAngles = angles;
                status += amplitude / FpsControler.targetFPS;
            }
        }
        else
        {
            if (status > 0)
            {
                Vector3 angles = door.eulerAngles;
                angles.y -= amplitude / FpsControler.targetFPS;
                door.eulerAngles = angles;
                status -= amplitude / FpsControler.targetFPS;
                isClose = false;
            }
            else
            {
                isClose = true;
            }
        }
    }
}
