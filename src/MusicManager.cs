/*
 * Plays interface and story sounds through the AudioSource on this object. Each Play method stops
 * what is sounding, swaps in its clip and starts it, so a newer call cuts off an older one, and
 * nothing plays while LTUIInterface reports sound off. Start publishes self and hands
 * GameInfoMusic to HeroSoundsControls for slots 0, 2 and 3. PlayGameInfoMusic later reads clips
 * back from that StorySounds table by the current hero id and index.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour {

	public static MusicManager self;
	public AudioClip dialogOut_In;
	public AudioClip buttonClick;
	public AudioClip[] HeroMusic;
	public AudioClip welcometoDOta;
	public AudioClip chooseHero;
    public AudioClip startgame;
	public AudioClip[] GameInfoMusic;

	// Use this for initialization
	void Start () {
		self = this;
		// HeroSoundsControls.self must already be assigned when this Start runs, or these three
		// calls fail.
		HeroSoundsControls.self.InitStorySounds(0,GameInfoMusic);	//此处添加前两章剧情音效编号
		HeroSoundsControls.self.InitStorySounds(2,GameInfoMusic);
		HeroSoundsControls.self.InitStorySounds(3,GameInfoMusic);
	}

	public void PlayDialogOut_In()
	{
		// Sounds play only when IsSoundOn is true.
		if(LTUIInterface.instance.IsSoundOn)
		{		
			audio.Stop();
			audio.clip = dialogOut_In;
			audio.Play();
		}
	}

	public void playButtonClick()
	{
		if(LTUIInterface.instance.IsSoundOn)
		{			
			audio.Stop();
			audio.clip = buttonClick;
			audio.Play();
		}
	}

    /// <summary>
    /// Plays the player choose.
    /// 播放玩家头像声音 分别有 1 = luna 2 = doom 3 = mirana 4 = hunter
    /// </summary>
    /// <param name="heroId">Hero identifier.</param>

	public void PlayPlayerChoose(int heroId){
		if(LTUIInterface.instance.IsSoundOn)
		{
			// Ids 1 to 4 map to HeroMusic[id - 1]. Any other id, such as 0 or 7, is logged and
			// falls back to HeroMusic[0], so the array needs at least four clips.
			switch(heroId){
			case 1:
				audio.Stop();	
				audio.clip = HeroMusic[0];
				audio.Play();
				break;
			case 2:
				audio.Stop();	
				audio.clip = HeroMusic[1];
				audio.Play();
				break;
			case 3:
				audio.Stop();	
				audio.clip = HeroMusic[2];
				audio.Play();
				break;
			case 4:
				audio.Stop();	
				audio.clip = HeroMusic[3];
				audio.Play();
				break;
			default:
				Debug.Log("selected Hero Music ::ID_" + heroId);
				audio.Stop();	
				audio.clip = HeroMusic[0];
				audio.Play();
				break;
			}
		}
	}

    public void PlayWelcomeToDota()
    {
		if(LTUIInterface.instance.IsSoundOn)
		{
			audio.Stop();
			audio.clip = welcometoDOta;
			audio.Play();
		}
	}

    public void PlayChooseHero()
    {
		if(LTUIInterface.instance.IsSoundOn)
		{
			audio.Stop();
			audio.clip = chooseHero;
			audio.Play();
		}
	}

    public void PlayGame()
    {
		if(LTUIInterface.instance.IsSoundOn)
		{
			audio.Stop();
			audio.clip = startgame;
			audio.Play();
		}
	}
	public void PlayGameInfoMusic(int index)
	{
		if(LTUIInterface.instance.IsSoundOn)
		{
			// A missing clip for this hero and index returns early, which leaves the current sound
			// playing rather than stopping it.
			if(HeroSoundsControls.self.StorySounds[LTUIInterface.instance.getHeroId(),index] == null)
				return;
				
			audio.Stop();	
			audio.clip = HeroSoundsControls.self.StorySounds[LTUIInterface.instance.getHeroId(),index];
			audio.Play();
		}
	}
}
