// Stand-ins for the analytics plug-in and the ad SDK's script, which print and record what they are asked.
using System.Collections.Generic;
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour
{
    public static GoogleAnalytics instance;
    public List<string> screens = new();
    public void LogScreen(string title) { screens.Add(title); Debug.Log("analytics: " + title); }
}

public class AdBuddizExample : MonoBehaviour
{
    public int asked;
    public void show_adbuddiz() { asked++; Debug.Log("ads: show_adbuddiz"); }
}
