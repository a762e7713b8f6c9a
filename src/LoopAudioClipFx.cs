/*
 * Plays Clip once on a pooled source, then, after Clip's length, switches that same source to
 * LoopClip on loop. A wait on the playing flag hands the source back once playback is stopped.
 */
using audio;
using data;
using UnityEngine;

/// <summary>
/// 循环集合音效，播放时先尝试播放随机音频，然后循环固定音效
/// </summary>
[System.Serializable]
public class LoopAudioClipFx : BaseAudioSourceClip
{
    public AudioClip LoopClip;

    /// <summary>
    /// Playing is refused outside play mode or when both clips are null. One clip alone is enough.
    /// </summary>
    public override bool CantPlay => !Application.isPlaying || (Clip == null && LoopClip == null);
    public LoopAudioClipFx() : base(SoundType.Fx) { }
    public LoopAudioClipFx(SoundType type) : base(type) { }

    public void PlayClip()
    {
        if (CantPlay) return;
        Play();
    }

    public void RePlay()
    {
        StopClip();
        PlayClip();
    }

    public override void PreLoad()
    {
        // PreLoad acts only when randomClip is set. It plays randomClip and then LoopClip on the
        // same source before passing it to AudioSourcedDead.
        if (randomClip != null)
        {
            audioSource = audioThing.PopAudioSource();
            audioSource.clip = randomClip;
            audioSource.Play();
            audioSource.clip = LoopClip;
            audioSource.Play();
            AudioSourcedDead(audioSource);
        }
    }

    protected void Play()
    {
        // With no Clip the delay is 0, so the loop starts at once.
        var delayTime = Clip != null ? Clip.length : 0;
        OnPlay();
        Mono_Extend.DelayExecute(AudioManager.Instance, delayTime, PlayMidClip);
        // The source is returned only when playing turns false; until then it keeps looping.
        Mono_Extend.WaitExecute(AudioManager.Instance, () => { return !playing; }, LoopAudioSourcedDead);
    }

    protected override void OnPlay()
    {
        playing = true;

        audioSource = audioThing.PopBaseAudioSource(this);

        audioSource.clip = Clip;
        audioSource.loop = false;

        if (randomVolume)
        {
            audioSource.volume = UnityEngine.Random.Range(volumeRange.x, volumeRange.y) * audioThing.GetVolumeByPriority(priority);
        }
        else
        {
            audioSource.volume = 1f * audioThing.GetVolumeByPriority(priority);
        }

        if (randomPitch)
        {
            audioSource.pitch = UnityEngine.Random.Range(pitchRange.x, pitchRange.y);
        }
        else
        {
            audioSource.pitch = 1;
        }

        audioSource.Play();
    }


    public void PlayMidClip()
    {
        // This guard stops a delayed call from restarting audio if playback was stopped before
        // Clip ended.
        if (!playing) return;
        audioSource.loop = true;
        audioSource.clip = LoopClip;
        audioSource.Play();
    }

    public virtual void LoopAudioSourcedDead()
    {
        audioThing.PushBaseAudioSourceClip(this);
        audioSource = null;
    }
}
