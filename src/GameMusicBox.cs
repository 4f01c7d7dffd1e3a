/*
 * Holds a volume ceiling and the AudioSource whose volume Show prints.
 */
using UnityEngine;

public class GameMusicBox : MonoBehaviour
{
    public float audioMaxVol;
    public AudioSource player;
}
