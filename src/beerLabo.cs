/*
 * Holds brewing settings that BeerCuve reads: the process length in seconds and the hops needed
 * per beer.
 */
using UnityEngine;

public class beerLabo : MonoBehaviour
{
    public int maxHoublon;
    public int beerTimeProcess=10;
    public float houblonForBeer=1;
}
