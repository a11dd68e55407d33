/*
 * Forces a square windowed resolution at startup and records the height to width ratio in Start.
 */
using UnityEngine;

public class SetResolution : MonoBehaviour
{
    private float aspectRatio;


    private void Awake()
    {
        //fixed windowed resolution of 514 by 514
        Screen.SetResolution(514, 514, false);
    }
    private void Start()
    {
        aspectRatio = (float)Screen.height / Screen.width;
    }
}
