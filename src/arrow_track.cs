using UnityEngine;

// The track window's arrow script: the selected track, counted from 0.
public class arrow_track : MonoBehaviour
{
    public static int portion_no = 0;
}
