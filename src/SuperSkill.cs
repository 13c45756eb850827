/*
 * Runs the super skill as a timed sequence, driven by Update while Player.stopRunInSuperSkill is
 * set. RotateIn blacks out every camera layer but Player and counts curTime down over
 * rotateInTime. RotateInEnd then plays the selected animation and waits out delay, after which
 * RotateOut lets curTime count back up over rotateOutTime. RotateOutEnd restores the camera and
 * starts a coroutine that pushes skillCollider forward; PlayOver then restores the UI and running.
 * GetPercent and GetCameraPosition expose progress for an orbiting camera, and Reset aborts a
 * sequence in progress.
 */
using UnityEngine;
using System.Collections;

public class SuperSkill : MonoBehaviour
{
	public static SuperSkill self;
	public Transform m_skillTransform;
	public GameObject backGround;
	public GameObject yijibisha;
	public GameObject skillCollider;
	public float radius;
	public float height;
	public bool isRotateStart;
	public float rotateInTime;
	public float rotateOutTime;
	public float timeOffset;

	public SkillMove skillMove;

	private float curTime;
	private float delay;
	private int saveCullingMask;
	private CameraClearFlags saveClearFlags;
	private bool isRotateCamera;
	
	private Vector3 initCameraPosition;
	private Quaternion initCameraRotate;
	private float distance;
	
	void Awake()
	{
		self = this;
	}
	// Update is called once per frame
	void Update()
	{
		if (Player.self.stopRunInSuperSkill)
		{
			if (isRotateStart )
			{
				if (curTime > 0)
				{
					curTime-= Time.deltaTime;
					if (curTime <= 0)
					{
						curTime = 0;
						RotateInEnd();
					}

					// Percent falls from 1 to 0 during the inward phase, so the background appears
					// halfway through.
					if (GetPercent() <= 0.5f && !backGround.activeSelf)
					{
						backGround.SetActive(true);
					}
				}
				else if (delay > 0)
				{
					delay-=Time.deltaTime;
					if (delay <= 0)
					{
						delay = 0;
						RotateOut();
					}
				}
			}
			else if (curTime < rotateOutTime)
			{
				curTime+= Time.deltaTime;
				if(curTime >= rotateOutTime)
				{
					curTime = rotateOutTime;
					RotateOutEnd();
					StartCoroutine("SuperSkillAttackEnemy");
				}

				// Percent rises from 0 to 1 here, so the background is hidden halfway out.
				if (GetPercent() >= 0.5f && backGround.activeSelf)
				{
					backGround.SetActive(false);
				}
			}
		}
	}

	IEnumerator SuperSkillAttackEnemy()
	{
		float dis = 0;
		float time = 0;
		while (dis < distance)
		{
			// Distance follows startSpeed·t + accelerate·t²/2 and is clamped. For example, with
			// 10, 20 and distance 30, t = 1 gives 20 and t = 1.5 gives 37.5, which is clamped to
			// 30 and ends the loop.
			dis = skillMove.startSpeed * time + skillMove.accelerate * Mathf.Pow(time, 2) / 2;
			time += Time.deltaTime;
			if(dis > distance)dis = distance;
			skillCollider.transform.localPosition = Vector3.forward * dis;
			yield return 1;
		}
		PlayOver();
	}

	public void Reset()
	{
		if (Player.self.stopRunInSuperSkill)
		{
			Player.self.stopRunInSuperSkill = false;
			backGround.SetActive(false);
			isRotateStart = false;
			isRotateCamera = false;
			delay = 0;
			smoothfollow.self.startCamera.camera.cullingMask = saveCullingMask;
			Player.self.modelControl.GetParticleManager().StopSuperSkill();
			yijibisha.SetActive(false);
			skillCollider.SetActive(false);
			StopCoroutine("SuperSkillAttackEnemy");
		}
	}

	public void RotateIn(float distance = -1)
	{
		// -1 selects the distance from skillMove.
		if (distance == -1) distance = skillMove.distance;
		this.distance = distance;
		if(Player.self.skillManager.playSkill)Player.self.skillManager.Reset();
		saveCullingMask = smoothfollow.self.startCamera.camera.cullingMask;
		saveClearFlags = smoothfollow.self.startCamera.camera.clearFlags;
		// Masking with 31 keeps the shift count in range; the AND leaves at most the Player layer
		// visible.
		smoothfollow.self.startCamera.camera.cullingMask &= 1 << (LayerMask.NameToLayer("Player") & 31);
		smoothfollow.self.startCamera.camera.clearFlags = CameraClearFlags.SolidColor;
		smoothfollow.self.startCamera.camera.backgroundColor = Color.black;
		Player.self.stopRunInSuperSkill = true;
		Player.self.modelControl.ani.Play("stand");
		isRotateStart = true;
		isRotateCamera = true;
		curTime = rotateInTime;
		Player.self.modelControl.StopParticles();
		UIGameRun.instance.gameObject.SetActive(false);

		if (!smoothfollow.self.startCamera.animation.isPlaying)
		{
			smoothfollow.self.startCamera.animation.Stop();
			smoothfollow.self.startCamera.transform.localPosition = Vector3.zero;
			smoothfollow.self.startCamera.transform.localRotation = Quaternion.Euler(Vector3.zero);
		}
		// Saved so that RotateOutEnd can return the follow camera to its pose from before the
		// orbit.
		initCameraPosition = smoothfollow.self.transform.position;
		initCameraRotate = smoothfollow.self.transform.rotation;
	}
	
	public bool CheckUseSuperSkill ()
	{
		return  !Player.self.stopRunInSuperSkill &&
				!Player.self.hasFlyEnemy && 
				!Player.self.CheckGamePause() && 
				!smoothfollow.self.isCameraFreeMove && 
				!RoadManager.self.ShowBossOpening && 
				!smoothfollow.self.startCamera.animation.isPlaying;
	}

	void RotateInEnd()
	{
		Player.self.modelControl.ani.Play("selected");
		Player.self.modelControl.GetParticleManager().PlaySuperSkill();
		Player.self.modelControl.ani.PlayQueued("stand");
		// With a 3 s selected clip, rotateOutTime 1 and timeOffset 0.5, delay is 1.5, so the
		// outward turn ends 0.5 s before the clip does.
		delay = Player.self.modelControl.ani["selected"].length - rotateOutTime - timeOffset;
		yijibisha.SetActive(true);
		LTUIInterface.instance.SetYiJiBiSha(true);
	}

	public void RotateOut()
	{
		isRotateStart = false;
		yijibisha.SetActive(false);
	}
	void RotateOutEnd()
	{
		smoothfollow.self.startCamera.camera.cullingMask = saveCullingMask;
		smoothfollow.self.startCamera.camera.clearFlags = saveClearFlags;
		skillCollider.SetActive(true);
		skillCollider.transform.localPosition = Vector3.zero;
		isRotateCamera = false;
		smoothfollow.self.transform.position = initCameraPosition;
		smoothfollow.self.transform.rotation = initCameraRotate;
	}

	void PlayOver()
	{
		Player.self.stopRunInSuperSkill = false;
		UIGameRun.instance.gameObject.SetActive(true);
		UI_yijibiSha.instance.reset();
		Player.self.modelControl.GetParticleManager().StopSuperSkill();
		Player.self.modelControl.playRun();
		skillCollider.SetActive(false);
        UIGameRun.instance.ResetDatas();
        LTUIInterface.instance.operateEffectionObj().SetActive(false);
    }

	public bool CheckRotateCamera()
	{
		return isRotateCamera;
	}

	public float GetPercent()
	{
		// Elapsed fraction of the current phase; isRotateStart picks which duration divides
		// curTime.
		return curTime / (isRotateStart? rotateInTime : rotateOutTime);
	}

	public Vector3 GetCameraPosition()
	{
		// Orbits radius units around m_skillTransform at height, turning 180 degrees about the
		// vertical as percent goes from 0 to 1.
		return m_skillTransform.position + Vector3.up * height + m_skillTransform.rotation * Quaternion.Euler(0,180 * GetPercent(),0) * Vector3.forward * radius;
	}
}
