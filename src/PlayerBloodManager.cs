/*
 * Heals the player by addBlood, capped at MaxHp, then shows the amount on the UI at the player's
 * blood point and replays this particle. After the particle's duration it sets playEffectEnd and
 * hides itself.
 */
using UnityEngine;
using System.Collections;

public class PlayerBloodManager : MonoBehaviour
{
    private ParticleSystem particle;
    private float duration = 0;
    public bool playEffectEnd = false;
    public int addBlood;

    void Awake ()
    {
        // The duration is read once here, so later changes to the particle's duration aren't
        // picked up.
        particle = GetComponent<ParticleSystem> ();
        duration = particle.duration;
    }
	
	public void OnStart ()
	{
        Player.self.attribute.CurHp += addBlood;
        // Healing is capped. With CurHp 80, MaxHp 100 and addBlood 30, the result is 100.
        if (Player.self.attribute.CurHp > Player.self.attribute.MaxHp) {
            Player.self.attribute.CurHp = Player.self.attribute.MaxHp;
        }
        LTUIManager.instance.GetPanel ("GameRunPanel").SendMessage ("FlushAll");
		
		Vector3 v3 = Camera.main.WorldToScreenPoint(Player.self.bloodPoint.position);
		v3.z = 0;
		int[] ltuiWH = LTUIInterface.instance.getResoureWH();
		// The screen position is scaled to the UI resource size. At 1920 screen width with a
		// resource width of 960, x 1000 becomes 500.
		float x = v3.x * ltuiWH[0] / Screen.width;
		float y = v3.y * ltuiWH[1] / Screen.height;
		LTUIInterface.instance.setCheckAddHp(addBlood);
		LTUIInterface.instance.setAddHpPosition(new Vector3(x, y, 0));
		
        playEffectEnd = false;
        particle.Stop();
        particle.Clear();
        particle.Play ();
        // The coroutine is stopped before restarting, so a second heal resets the timer instead of
        // running two timers.
        StopCoroutine ("PlayBloodEffect");
        StartCoroutine ("PlayBloodEffect");
	}

	public void Stop ()
	{
        StopCoroutine ("PlayBloodEffect");
        playEffectEnd = true;
        gameObject.SetActive (false);
	}

	IEnumerator PlayBloodEffect ()
	{
		yield return new WaitForSeconds (duration);
        playEffectEnd = true;
        gameObject.SetActive (false);
	}
}
