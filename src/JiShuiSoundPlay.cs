/*
 * Plays audioSource on each PlayJiShui call; a null audioSource throws NullReferenceException.
 */
using UnityEngine;
/// <summary>
/// 计时声音播放
/// </summary>
public class JiShuiSoundPlay : MonoBehaviour {
    public AudioSource audioSource;
    public void PlayJiShui() {
        audioSource.Play();
    }
}
