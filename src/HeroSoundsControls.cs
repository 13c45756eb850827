using UnityEngine;

/// <summary>
/// The heroes' story voice clips, StorySounds[hero, story index]; MusicManager.PlayGameInfoMusic
/// plays them and skips empty entries.
/// </summary>
public class HeroSoundsControls : MonoBehaviour
{
    public static HeroSoundsControls self;
    // 4 heroes, 15 story stages (the rows of UIconfig.JuQingTxt).
    public AudioClip[,] StorySounds = new AudioClip[4, 15];

    void Awake()
    {
        self = this;
    }

    public void InitStorySounds(int heroId, AudioClip[] clips)
    {
        for (int i = 0; i < clips.Length && i < StorySounds.GetLength(1); i++)
        {
            StorySounds[heroId, i] = clips[i];
        }
    }

    /// <summary>
    /// NetLoader's callback for a downloaded voice pack: modelId is "RoleSounds{hero}" and obj
    /// carries the clips on its AudioSources, in story order.
    /// </summary>
    public void SoundsLoadCallback(string modelId, GameObject obj)
    {
        int heroId = int.Parse(modelId.Substring("RoleSounds".Length));
        AudioSource[] sources = obj.GetComponentsInChildren<AudioSource>(true);
        AudioClip[] clips = new AudioClip[sources.Length];
        for (int i = 0; i < sources.Length; i++)
        {
            clips[i] = sources[i].clip;
        }
        InitStorySounds(heroId, clips);
        Destroy(obj);
    }

    /// <summary>
    /// Told by every NetLoader as it goes (modelId may be empty, or told twice); loaders destroy
    /// themselves and none is held here, so nothing is left to release.
    /// </summary>
    public void deleteLoader(string modelId)
    {
    }
}
