/*
 * Plays the engine sound and the score, overtake-limit and crash clips, and every call does
 * nothing unless GlobalVariable.isSound is set. The engine's pitch follows the current speed, and
 * each event clip goes to the first idle source in a small pool.
 */
using UnityEngine;

public class EffectSound : MonoBehaviour {
    public AudioSource engineSource;
    public AudioSource[] eventSource;
    public AudioClip addScore;
    public AudioClip limtOverTake;
    public AudioClip crash;
    public void EngineRun() {
        if (GlobalVariable.isSound) {
            // The pitch is the fraction of top speed: 30 of a maximum 60 gives 0.5, so the engine
            // sounds lower when the bike is slow.
            engineSource.pitch = MotoControl.currentSpeed / MotoControl.maxSpeed;
            if (!engineSource.isPlaying) {
                engineSource.Play();
            }
        }
    }
    public void StopEngine()
    {
        if (GlobalVariable.isSound && engineSource.isPlaying)
        {
            engineSource.Stop();
        }
    }
    /// <summary>
    /// Scans only the first three entries, so eventSource needs at least three; when all of them
    /// are busy, entry 0 is reused and its clip is cut off.
    /// </summary>
    AudioSource GetUnusedSource()
    {
        for (int i = 0; i < 3; i++) {
            if (!eventSource[i].isPlaying) {
                return eventSource[i];
            }
        }

        return eventSource[0];
    }
    public void Crash()
    {
        if (GlobalVariable.isSound)
        {
            engineSource.Stop();
            AudioSource source = GetUnusedSource();
            source.clip = crash;
            source.Play();
        }
    }
    public void AddScore() {
        if (GlobalVariable.isSound) {
            AudioSource source = GetUnusedSource();
            source.clip = addScore;
            source.Play();
        }
    }
    public void LimitOverTake()
    {
        if (GlobalVariable.isSound) {
            AudioSource source = GetUnusedSource();
            source.clip = limtOverTake;
            source.Play();
        }
    }
}
