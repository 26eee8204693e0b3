/*
 * Grows a hop plant through up to four stages and lets the player harvest it. While the monitor
 * reports enough water, each growStepTime seconds adds a stage, spends the monitor's water and
 * raises the model by 0.43 units. When growth is blocked, the frame counter restarts. A harvest
 * adds hops according to the stage, drops the model back to its base and restarts at stage 0.
 */
using UnityEngine;

public class HoublonGrowScript : MonoBehaviour
{
    public Inventory playerInventory;
    public int growStep;
    private int frameCount;
    public Monitor monitor;
    public Transform plantObject;
    public FpsControler fpsControler;
    public PlayerDetector PlayerDetector;
    public UI UI;
    private void Start()
    {
        // Lifts the model to match a nonzero starting growStep, 0.43 units per stage.
        plantObject.position += new Vector3(0, 0.43f * growStep, 0);
    }
    void Update()
    {
        frameCount++;
        if (monitor.growIsOk)
        {
            if (growStep<4&&frameCount>=monitor.growStepTime*fpsControler.targetFPS)
            {
                frameCount = 0;
                growStep++;
                monitor.waterAmount -= monitor.waterForGrowStep;
                plantObject.position += new Vector3(0, 0.43f, 0);
            }
        }
        else
        {
            frameCount = 0;
        }
        if (PlayerDetector.playerDetected)
        {
            if (growStep!=0)
            {
                UI.takeIsOK = true;
                if (Input.GetButtonDown("Take"))
                {
                    // The harvest is refused unless the player has room for more than 70 hops:
                    // with a cap of 100, holding 20 passes (100 > 90) but holding 30 does not.
                    if (monitor.maxPlayerHoublon>playerInventory.inventory["houblon"]+70)
                    {
                        switch (growStep)
                        {
                            case 1:
                                playerInventory.inventory["houblon"] += 30;

                                break;
                            case 2:
                                playerInventory.inventory["houblon"] += 50;

                                break;
                            case 3:
                                playerInventory.inventory["houblon"] += 70;

                                break;
                            case 4:
                                playerInventory.inventory["houblon"] += 110;

                                break;
                        }
                        // Stage 4 gives 110, which can pass the cap, so the total is clamped.
                        if (playerInventory.inventory["houblon"]> monitor.maxPlayerHoublon)
                        {
                            playerInventory.inventory["houblon"] = monitor.maxPlayerHoublon;
                        }

                        plantObject.position += new Vector3(0, -0.43f * growStep, 0);
                        growStep = 0;
                        frameCount = 0;
                    }
                }
            }
        }
    }
}
