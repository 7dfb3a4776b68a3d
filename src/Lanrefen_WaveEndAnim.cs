/*
 * Whenever the clip is not playing, marks the wave end animation as finished and cross-fades into
 * the named clip.
 */
using UnityEngine;

public class Lanrefen_WaveEndAnim : MonoBehaviour
{
    public Animation WaveAnim;
    public string NameAnim;
    private void Update()
    {
        if (!WaveAnim.isPlaying)
        {
            Lanrefen_WaveManager.F_EndAnimtWave = true;
            WaveAnim.CrossFade(NameAnim);
        }
    }
}
