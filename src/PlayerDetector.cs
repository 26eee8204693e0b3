/*
 * Flags whether a Player-tagged collider is inside this trigger; OnTriggerStay sets the flag again
 * on each physics step, so a clear from elsewhere is undone while the player stays.
 */
using UnityEngine;

public class PlayerDetector : MonoBehaviour
{
    public bool playerDetected = false;
    private void OnTriggerStay(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            playerDetected = true;
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            playerDetected = false;
        }
    }
}
