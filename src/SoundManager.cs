/*
 * Scene-wide audio singleton with two music sources and one effect source. Awake applies
 * GameManager's saved switches, where 1 means on, by setting volumes instead of stopping playback.
 * Music plays at 0.5 and effects at 0.6, or 0 when muted. The play methods fetch clips from
 * SoundRegister and do nothing when it is absent.
 */
using UnityEngine;
using UnityEngine.UI;
public class SoundManager : Singleton<SoundManager>
{
    public AudioSource bgm;
    public AudioSource bgm2;

    public AudioSource effect;
    protected override void Awake()
    {
        base.Awake();
        // Init reads GameManager's instance directly, so that instance must be available during
        // this Awake.
        Init();
    }
    public void Init()
    {
        if(Singleton<GameManager>.Instance.bgm == 1)
        {
            ListenBgm();
        }
        else
        {
            MuteBgm();
        }
        if (Singleton<GameManager>.Instance.effect == 1)
        {
            ListenEffect();
        }
        else
        {
            MuteEffect();
        }
    }

    /// <summary>
    /// The single effect source is reused, so starting a new effect cuts off one that is still
    /// playing.
    /// </summary>
    public void PlayEffect(SoundType soundType)
    {
        if (Singleton<SoundRegister>.Instance != null)
        {
            effect.clip = Singleton<SoundRegister>.Instance.GetClip(soundType);
            effect.Play();
        }
    }

    public void MuteBgm()
    {
        bgm.volume = 0;
        bgm2.volume = 0;
    }
    public void ListenBgm()
    {
        bgm.volume = 0.5f;
        bgm2.volume = 0.5f;
    }
    public void MuteEffect()
    {
        effect.volume = 0;
    }
    public void ListenEffect()
    {
        effect.volume = 0.6f;
    }
    public void PlayBgm(SoundType soundType, bool isLoop = false)
    {
        if (Singleton<SoundRegister>.Instance != null)
        {
            bgm.clip = Singleton<SoundRegister>.Instance.GetClip(soundType);
            bgm.Play();
            // loop is set after Play and still applies to the clip that has just started.
            bgm.loop = isLoop;
        }
    }
    public void PlayBgm2(SoundType soundType, bool isLoop = false)
    {
        if (Singleton<SoundRegister>.Instance != null)
        {
            bgm2.clip = Singleton<SoundRegister>.Instance.GetClip(soundType);
            bgm2.Play();
            bgm2.loop = isLoop;
        }
    }

    /// <summary>
    /// Only bgm2 can be paused here; a later PlayBgm2 starts its new clip from the beginning.
    /// </summary>
    public void PauseBgm2()
    {
        bgm2.Pause();
    }
}
