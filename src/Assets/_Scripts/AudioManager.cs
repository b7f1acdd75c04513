/*
 * Reaches the scene's one instance through the static Manager set in Awake, so the static Play
 * helpers can only be used after that Awake has run. Effects go through one source and the
 * ambience through another.
 */
using UnityEngine;

/// <summary>
/// Plays the game's sounds: effects once at the sound volume, the street ambience on a loop.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Manager;

    public AudioSource m_EffectSource;
    public AudioSource m_AmbientSource;

    public AudioClip PowerupActivated;
    public AudioClip MenuBongoTry;
    public AudioClip ShopUpgrade;
    public AudioClip AmbientStreet;
    public AudioClip MenuForward;
    public AudioClip MenuBack;
    public AudioClip DistanceAchieved;
    public AudioClip Restored;

    void Awake()
    {
        // If several instances wake, the last one wins.
        Manager = this;
    }

    public void PlaySound(AudioClip clip)
    {
        // The volume is read at each play, so a changed option affects the next effect.
        m_EffectSource.PlayOneShot(clip, GameData.OptionSoundVolume);
    }

    public static void PlayShopUpgrade() { Manager.PlaySound(Manager.ShopUpgrade); }
    public static void PlayMenuForward() { Manager.PlaySound(Manager.MenuForward); }
    public static void PlayMenuBack() { Manager.PlaySound(Manager.MenuBack); }
    public static void PlayDistanceAchieved() { Manager.PlaySound(Manager.DistanceAchieved); }
    public static void PlayRestored() { Manager.PlaySound(Manager.Restored); }

    public static void PlayAmbientStreet()
    {
        Manager.m_AmbientSource.clip = Manager.AmbientStreet;
        Manager.m_AmbientSource.loop = true;
        // Set only when the loop starts, so later volume changes do not reach it.
        Manager.m_AmbientSource.volume = GameData.OptionSoundVolume;
        Manager.m_AmbientSource.Play();
    }
}
