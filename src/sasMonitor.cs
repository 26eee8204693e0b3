/*
 * Runs the airlock cycle. Pressing Take nearby starts a transition that closes both doors. Once
 * both report shut, it plays the oxygen effect for the first quarter of TimeSAS seconds, waits out
 * the rest, then opens the door opposite to the one opened last time. spaceOpen starts false, so
 * the first cycle opens the space side.
 */
using UnityEngine;

public class sasMonitor : MonoBehaviour
{
    public PlayerDetector PlayerDetector;
    public UI UI;
    public int TimeSAS = 10;
    public FpsControler FpsControler;
    public ParticleSystem oxygenFX;
    private bool transition;
    public sasBaseDoors sasBaseDoors;
    public sasSpaceDoor sasSpaceDoors;
    private bool spaceOpen;
    private int frameCount;
    private void Start()
    {
        oxygenFX.Stop();
    }
    private void Update()
    {
        // While a transition runs, the else branch is taken whether or not the player is still
        // inside.
        if (PlayerDetector.playerDetected && transition == false)
        {
            UI.takeIsOK = true;
            if (Input.GetButtonDown("Take"))
            {
                transition = true;
            }
        }
        else if (transition == true)
        {
            sasBaseDoors.open = false;
            sasSpaceDoors.open = false;
            if (sasBaseDoors.isClose && sasSpaceDoors.isClose)
            {
                // frameCount only advances while both doors are shut; with TimeSAS 10 at 60 FPS,
                // the effect stops at frame 150 and the cycle ends at frame 600.
                if (frameCount==0)
                {
                    oxygenFX.Play();
                }
                else if (frameCount >= TimeSAS*FpsControler.targetFPS/4)
                {
                    oxygenFX.Stop();
                }
                frameCount++;
                if (frameCount>= TimeSAS * FpsControler.targetFPS)
                {
                    frameCount = 0;
                    transition = false;
                    if (spaceOpen)
                    {
                        sasBaseDoors.open = true;
                        spaceOpen =false;
                    }
                    else
                    {

                        sasSpaceDoors.open = true;
                        spaceOpen = true;
                    }
                }
            }
        }
    }
}
