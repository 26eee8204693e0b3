/*
 * Holds the growing settings and water level that the plant and water scripts read. It allows
 * growth while the water exceeds one step's cost, and sets step cost and duration from the
 * temperature factor. A nearby player pressing Take sets monitorIsOk.
 */
using UnityEngine;
using UnityEngine.UI;

public class Monitor : MonoBehaviour
{
    public int timeForWater=1;
    public int waterAmount;
    public int waterForChange=5;
    public float tempModifier = 1;//coeff de grow 1*(la temp)
    public int growStepTime=5;
    public int waterForGrowStep = 5;
    public bool growIsOk;
    public PlayerDetector playerDetector;
    public int maxPlayerWater = 100;
    public int maxPlayerHoublon = 100;
    public UI UI;
    // Update is called once per frame
    void Update()
    {
        if (playerDetector.playerDetected)
        {
            UI.takeIsOK = true;
            if (Input.GetButtonDown("Take"))
            {
                UI.monitorIsOk=true;
            }
        }
        // The test is strictly greater, so with a step cost of 15, water at 15 blocks growth.
        if (waterAmount>waterForGrowStep)
        {
            growIsOk = true;
        }
        else
        {
            growIsOk = false;
        }
        // Only 1, 1.5 and 2 match exactly; any other factor keeps the last values set.
        switch (tempModifier)
        {
            case 1:
                waterForGrowStep = 15;
                growStepTime = 60;
                break;
            case 1.5f:
                waterForGrowStep = 24;
                growStepTime = 45;
                break;
            case 2:
                waterForGrowStep = 30;
                growStepTime = 30;
                break;
        }

    }
}
