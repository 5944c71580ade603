/*
 * Holds the music and effect sources plus the clips other scripts pick from, starts background2
 * looping on the music source in Start, and plays effects on request.
 */
using UnityEngine;

public class audioManager : MonoBehaviour
{
    [Header("--------- Audio Source ---------")]
    [SerializeField] AudioSource musicSource;
    [SerializeField] AudioSource SFXSource;


    [Header("--------- Audio Source ---------")]
    public AudioClip background2;
    public AudioClip KD;
    public AudioClip KO;
    public AudioClip hit1p, hit2p, hit3p;
    public AudioClip hit1k, hit2k, hit3k;
    public AudioClip pain1, pain2, pain3;


    void Start()
    {
        musicSource.clip = background2;
        musicSource.Play();
    }

    /// <summary>
    /// PlayOneShot leaves the source's own clip unchanged, so quick hits can overlap.
    /// </summary>
    public void PlaySFX(AudioClip clip)
    {
        SFXSource.PlayOneShot(clip);
    }
}
