/*
 * Borrows one of the player's role models other than the current character, parents it here and
 * loops its "selected" animation. After StartRun, each physics step pushes it forward until it is
 * out of visible distance, then the model is returned to its old parent and this object is hidden.
 * Reset must come first so modelControl is set.
 */
using UnityEngine;

public class StoryTauntEnemy : MonoBehaviour
{
	private Transform trans;

	public float runSpeed = 200f;

	private bool isStartRun;

	private ModelControl modelControl;

	private Transform heroParent;

	private GameObject hero;

	private void Awake()
	{
		this.trans = base.transform;
	}

	private void FixedUpdate()
	{
		if (this.isStartRun)
		{
			// Each step moves curSpeed plus deltaTime times runSpeed; with deltaTime 0.02 and
			// runSpeed 200 that is curSpeed plus 4 units, so it pulls ahead.
			this.trans.Translate(Vector3.forward * (Player.self.curSpeed + Time.deltaTime * this.runSpeed));
			if (Vector3.Distance(Player.self.transform.position, this.trans.position) >= Player.self.enemyVisibleDistance)
			{
				this.isStartRun = false;
				this.DestroyHero();
				base.gameObject.SetActive(false);
			}
		}
		else if (!this.modelControl.ani.isPlaying)
		{
			this.PlaySelect();
		}
	}

	public void StartRun()
	{
		this.isStartRun = true;
		this.PlayRun();
	}

	public void Reset()
	{
		base.gameObject.SetActive(true);
		this.CreateHero();
		this.PlaySelect();
		this.isStartRun = false;
	}

	private void PlaySelect()
	{
		this.modelControl.ani.Play("selected");
	}

	private void PlayRun()
	{
		this.modelControl.playRun();
	}

	private void CreateHero()
	{
		// Tries role indices in random order and takes the first one that differs from
		// CharacterIndex.
		int[] randomArray = GameConfig.GetRandomArray(Player.self.rolesTrans.Length);
		int i = 0;
		while (i < randomArray.Length)
		{
			if (randomArray[i] != Player.self.CharacterIndex)
			{
				this.hero = Player.self.rolesTrans[randomArray[i]].gameObject;
				this.heroParent = this.hero.transform.parent;
				this.hero.transform.parent = this.trans;
				this.hero.transform.localPosition = Vector3.zero;
				this.hero.transform.localRotation = Quaternion.identity;
				this.hero.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
				this.hero.SetActive(true);
				this.modelControl = this.hero.GetComponent<ModelControl>();
				break;
			}
			i++;
		}
	}

	public void DestroyHero()
	{
		if (this.hero != null)
		{
			// The model is restored only if it is still parented here.
			if (this.hero.transform.parent == this.trans)
			{
				this.hero.transform.parent = this.heroParent;
				this.hero.transform.localPosition = Vector3.zero;
				this.hero.transform.localRotation = Quaternion.identity;
				this.hero.transform.localScale = Vector3.one;
				this.hero.SetActive(false);
			}
			this.hero = null;
		}
	}
}
