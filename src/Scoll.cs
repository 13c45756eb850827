/*
 * Turns player input into game actions each frame. Input comes from keyboard shortcuts for
 * gestures, skills and items, plus either the mouse (on every platform but Android) or a single
 * touch. Two paths share the pointer state in mouse. GameTouchLogic classifies taps and per-frame
 * swipes into gestures, while FingerSlideLogic raycasts the pointer against the Jump layer and
 * strikes whatever it slides across. A strike counts once when the pointer enters an object, then
 * again each time the drag reverses over that same object. Ordinary and ReverseBoss strikes go
 * through OnEnemyHurt and OnReverseEnemyHurt, which scale screen positions into the UI's resource
 * resolution.
 */
using UnityEngine;

public class Scoll : MonoBehaviour
{
	/// <summary>
	/// Last sampled pointer position. Vector2.zero means there is no previous sample, so the first
	/// frame of a press only records where the pointer is.
	/// </summary>
	private Vector2 mouse = Vector2.zero;
	private Vector2 mouseUp = Vector2.up;
	/// <summary>
	/// Cosine threshold for swipe direction. A dot product with up of 0.7 or more is within about
	/// 45 degrees of straight up, -0.7 or less is within 45 degrees of down, and anything between
	/// counts as horizontal.
	/// </summary>
	private float angleValue = 0.7f;
	/// <summary>
	/// Pixel threshold used twice. A release closer than this to startPoint is a tap, and one
	/// frame's movement must reach it along the chosen axis to register a swipe.
	/// </summary>
	private float length = 15f;
	/// <summary>
	/// Minimum movement in pixels between two samples before a slide can strike anything.
	/// </summary>
	private float minSlideMove = 1f;
	/// <summary>
	/// Chooses mouse input over touch input; set once in Awake.
	/// </summary>
	private bool openMouseEvent;
	/// <summary>
	/// Set from touch start until a swipe fires or the touch ends; a release counts as a tap only
	/// while it is still set.
	/// </summary>
	private bool isFirstPressed;
	private Vector2 startPoint;
	private bool isFlyEnemyPressed;
	/// <summary>
	/// True when the next contact with a Jump-layer object counts as a fresh strike. It is cleared
	/// by a strike and set again when the pointer leaves the struck object or is released.
	/// </summary>
	private bool isFingerExit = true;
	/// <summary>
	/// Drag vector at the last strike. A later frame whose movement points against it is treated as
	/// a shake and strikes again.
	/// </summary>
	private Vector2 direction; 
	/// <summary>
	/// Object struck last, compared each frame to tell whether the pointer has moved onto something
	/// else.
	/// </summary>
	private GameObject preJumpEnemy;
	void Awake()
	{
		// Android takes the touch path; every other platform takes the mouse path and never
		// reaches touch handling.
		openMouseEvent = !(Application.platform == RuntimePlatform.Android);
	}

	// Update is called once per frame
	void Update () 
	{
		if(StartManager.self.startAnimation ||Player.self.stopRunInSuperSkill)return;
		if(Player.self.CheckGamePause())
		{
			if(Player.self.isEnemyRoadTouchMode)
			{
				LTUIInterface.instance.operateEffectionObj().SetActive(false);
				
			}
			return;
		}
		#region inputkey
		// isGameTouchClosed blocks these shortcuts together with touch gestures, but it does not
		// block slide strikes.
		if(!isGameTouchClosed)
		{
			// In enemy-road mode, A, W and D send attack gestures instead of moves. Otherwise each
			// move is also recorded as a tutorial step when IsTutorial reports it, and left and
			// right change the chosen road.
			if(Input.GetKeyDown(KeyCode.A))
			{
				if(Player.self.isEnemyRoadTouchMode)
				{
					Player.self.SetGestureId(Gesture.leftattack);
				}
				else 
				{
					if (Player.self.tutorialManager.IsTutorial (Tutorial.TutorialType.TYPE_PLAYER_LEFT))
					{
						Player.self.tutorialManager.AddTutorialType(Tutorial.TutorialType.TYPE_PLAYER_LEFT);
					}
					Player.self.SetGestureId(Gesture.left);
					Player.self.SetChooseRoad(ChooseRoad.left);
				}
				Player.self.skillManager.BreakSkillChangeAnimation();
			}
		    else if(Input.GetKeyDown(KeyCode.W))
			{
				if(Player.self.isEnemyRoadTouchMode)
				{
					Player.self.SetGestureId(Gesture.centerattack);
				}
				else 
				{
					if (Player.self.tutorialManager.IsTutorial (Tutorial.TutorialType.TYPE_PLAYER_UP))
					{
						Player.self.tutorialManager.AddTutorialType(Tutorial.TutorialType.TYPE_PLAYER_UP);
					}
							Player.self.SetGestureId(Gesture.up);
				}
				Player.self.skillManager.BreakSkillChangeAnimation();
			}
		    else if(Input.GetKeyDown(KeyCode.S))
			{
				if (Player.self.tutorialManager.IsTutorial (Tutorial.TutorialType.TYPE_PLAYER_DOWN))
				{
					Player.self.tutorialManager.AddTutorialType(Tutorial.TutorialType.TYPE_PLAYER_DOWN);
				}
				Player.self.SetGestureId(Gesture.down);
				Player.self.skillManager.BreakSkillChangeAnimation();
			}
		    else if(Input.GetKeyDown(KeyCode.D))
			{
				if(Player.self.isEnemyRoadTouchMode)
				{
					Player.self.SetGestureId(Gesture.rightattack);
				}
				else 
				{
					if (Player.self.tutorialManager.IsTutorial (Tutorial.TutorialType.TYPE_PLAYER_RIGHT))
					{
						Player.self.tutorialManager.AddTutorialType(Tutorial.TutorialType.TYPE_PLAYER_RIGHT);
					}
					Player.self.SetGestureId(Gesture.right);
					Player.self.SetChooseRoad(ChooseRoad.right);
				}
				Player.self.skillManager.BreakSkillChangeAnimation();
			}
		    else if(Input.GetKeyDown(KeyCode.J))
			{
				// J acts as a tap and is ignored in enemy-road mode, matching the tap rule in
				// GameTouchLogic.
				if (!Player.self.isEnemyRoadTouchMode)
				{
					Player.self.SetGestureId(Gesture.click);
				}
				Player.self.skillManager.BreakSkillChangeAnimation();
			}
			else if(Input.GetKeyDown(KeyCode.I))
			{
				Player.self.SetGestureId(Gesture.change);
			}
			else if(Input.GetKeyDown(KeyCode.Alpha1))
			{
				// The number keys fire skills directly with fixed arguments; for Alpha1, character
				// indices other than 0, 2 and 3 do nothing.
				if(Player.self.CharacterIndex == 0)
				{
					Player.self.skillManager.CharacterSkillEvent(SkillManager.CharacterSkill.CHARACTER_SKILL_WHIRLWIND,5);
				}
				else if(Player.self.CharacterIndex == 2)
				{
					Player.self.skillManager.CharacterSkillEvent(SkillManager.CharacterSkill.CHARACTER_SKILL_SNOWBALL,5);
				}
				else if(Player.self.CharacterIndex == 3)
				{
					Player.self.skillManager.PlaySkillMustKill(500);
                }
			}
			else if(Input.GetKeyDown(KeyCode.Alpha2))
			{
				Player.self.skillManager.CommonSkillEvent(SkillManager.CommonSkill.COMMON_SKILL_FORZEN, 500);
			}
			else if(Input.GetKeyDown(KeyCode.Alpha3))
			{
				Player.self.skillManager.CommonSkillEvent(SkillManager.CommonSkill.COMMON_SKILL_THUNDER, 0);
			}
			else if(Input.GetKeyDown(KeyCode.Alpha4))
			{
				Player.self.skillManager.CommonSkillEvent(SkillManager.CommonSkill.COMMON_SKILL_INVISIBLE, 5);
			}
			else if(Input.GetKeyDown(KeyCode.Alpha5))
			{
				Player.self.skillManager.CommonSkillEvent(SkillManager.CommonSkill.COMMON_SKILL_FIRERAIN, 0);
			}
			else if(Input.GetKeyDown(KeyCode.Alpha6))
			{
				Player.self.skillManager.CommonSkillEvent(SkillManager.CommonSkill.COMMON_SKILL_PROTECT, 5);
			}
			else if(Input.GetKeyDown(KeyCode.Alpha7))
			{
				Player.self.skillManager.CommonSkillEvent(SkillManager.CommonSkill.COMMON_SKILL_BLOOD, 100);
			}
			else if(Input.GetKeyDown(KeyCode.Alpha8))
			{
				if(Player.self.CharacterIndex == 3)
				{
					Player.self.skillManager.CharacterSkillEvent(SkillManager.CharacterSkill.CHARACTER_SKILL_SHAPECHANGED, 5);
				}
			}
			else if(Input.GetKeyDown(KeyCode.Keypad0))
			{
				// Keypad keys 0 to 3 use items through ItemsFactory.
				ItemsFactory.factory.UseItem(ItemType.ITEM_PROTECT,true);
			}
			else if(Input.GetKeyDown(KeyCode.Keypad1))
			{
				ItemsFactory.factory.UseItem(ItemType.ITEM_DOUBLEATTACK,true);
			}
			else if(Input.GetKeyDown(KeyCode.Keypad2))
			{
				ItemsFactory.factory.UseItem(ItemType.ITEM_MUSTKILL,true);
			}
			else if(Input.GetKeyDown(KeyCode.Keypad3))
			{
				ItemsFactory.factory.UseItem(ItemType.ITEM_ADDBLOOD,true);
			}
		}
		#endregion
		
		if (openMouseEvent)
		{
		// The mouse path never calls GameTouchLogic and runs slide strikes whether or not
		// enemy-road mode is on. On the press frame the held branch sees zero movement, so no
		// strike can happen before the next frame.
		if(Input.GetMouseButtonDown(0))
		{
			mouse = Input.mousePosition;
			}
		    // Release clears the drag state. On every other frame with the button held, the slide
		    // logic gets the cursor position.
		    if(Input.GetMouseButtonUp(0))
			{
			    mouse = Vector2.zero;
				direction = Vector2.zero;
				isFlyEnemyPressed = false;
				isFingerExit = true;
			}
				else if(Input.GetMouseButton(0))
				{
					FingerSlideLogic(Input.mousePosition);
			}
			// Returning here keeps the mouse path from also running touch handling.
			return;
		}
		// Only zero or one touch is handled; with two or more, all drag state stays as it was for
		// that frame.
		int touchCount = Input.touchCount;
		 if(touchCount == 0)
		{
			// With no finger down, all drag state is cleared, so the next touch starts fresh.
			mouse = Vector2.zero;
			isFirstPressed = false;
			isFlyEnemyPressed = false;
				isFingerExit = true;
			if(LTUIInterface.instance.operateEffectionObj().activeSelf == true)
			{
				LTUIInterface.instance.operateEffectionObj().SetActive(false);
				}
		  }
	    //先判断手指滑动，再判断点击
		else if(touchCount == 1)
		{
			Touch touch=Input.GetTouch(0);
			// FingerSlideLogic runs first and moves mouse to the current position unless the
			// attack tutorial makes it return early. GameTouchLogic then usually measures no swipe
			// movement in this mode, while taps still work from startPoint.
			if(Player.self.isEnemyRoadTouchMode)
			FingerSlideLogic(touch.position);
			
			if(!isGameTouchClosed)
			{
			   GameTouchLogic(touch);
             }
			if(Player.self.isEnemyRoadTouchMode)
			{
		        if(touch.phase == TouchPhase.Began)
		       {
		            LTUIInterface.instance.operateEffectionObj().SetActive(false);
		            // Turning the effect off and then on activates it again even if it was already
		            // shown, so each new touch restarts it.
		            LTUIInterface.instance.operateEffectionObj().SetActive (true);
		       }
		        if(touch.phase == TouchPhase.Ended)
		        {
		            LTUIInterface.instance.operateEffectionObj().SetActive(false);
		        }
		        // Screen pixels are scaled into the UI's resource resolution. For example, with
		        // wh[0] = 960 on a 1080-wide screen, x = 540 becomes 480.
		        int[] wh=LTUIInterface.instance.getResoureWH();
		        float xpo = (touch.position.x) * wh[0] / Screen.width;
		        float ypo = (touch.position.y) * wh[1] / Screen.height;
		        LTUIInterface.instance.operateEffectionObj().transform.localPosition = new Vector3(xpo, ypo,-100);
		    }
	    }
	}
	private void FingerSlideLogic(Vector2 position)
	{
		// When CheckAttackTutorial(true) returns true, nothing is struck and mouse is not updated.
		if (Player.self.tutorialManager.CheckAttackTutorial (true))return;
			Vector3 hitPoint;
			if (mouse != Vector2.zero)
			{
				// Movement is measured from the previous frame's sample, not from the press start,
				// so a drag of one pixel or less per frame never strikes.
				if (Vector2.Distance(mouse, position) > minSlideMove)
				{
					GameObject jumpEnemy = GetJumpEnemy(position, out hitPoint);
					if (jumpEnemy != null)
					{
						// isLeft is true when this frame's movement has a negative x component.
						bool isLeft = Vector2.Dot(Vector2.right, (position - mouse).normalized) < 0;
						// Fresh entry onto an object: strike it once, then store the drag
						// direction so that a later reversal can be detected.
						if (isFingerExit)
						{
							// The collider's tag picks the handler. Decorations use the component
							// on the parent and the others use the grandparent; the last two cases
							// test the grandparent's tag or name, and anything unmatched goes to
							// OnEnemyHurt.
							if (jumpEnemy.CompareTag("decoration"))
							{
								Decoration decoration = jumpEnemy.transform.parent.GetComponent<Decoration>();
								decoration.SetBroke();
								isFingerExit = false;
							}
							else if (jumpEnemy.CompareTag("SmallStone"))
							{
								ForestBossStone stone = jumpEnemy.transform.parent.parent.GetComponent<ForestBossStone>();
								stone.Dead(true);
								isFingerExit = false;
							}
							else if (jumpEnemy.CompareTag("smallplane"))
							{
								SmallPlane plane = jumpEnemy.transform.parent.parent.GetComponent<SmallPlane>();
								plane.Dead(true);
								isFingerExit = false;
							}
							else if (jumpEnemy.CompareTag("StoneBoss"))
							{
								StoneBoss stoneBoss = jumpEnemy.transform.parent.parent.GetComponent<StoneBoss>();
								stoneBoss.OnHurt(hitPoint);
								isFingerExit = false;
							}
							else if (jumpEnemy.CompareTag("TreeBoss"))
							{
								TreeBoss treeBoss = jumpEnemy.transform.parent.parent.GetComponent<TreeBoss>();
								treeBoss.OnHurt(hitPoint);
								isFingerExit = false;
							}
							else if (jumpEnemy.transform.parent.parent.CompareTag("smallshigui"))
							{
								int[] wh = LTUIInterface.instance.getResoureWH();
								float xpo = (position.x) * wh[0] / Screen.width;
								float ypo = (position.y) * wh[1] / Screen.height;
								SmallEnemy smallEnemy = jumpEnemy.transform.parent.parent.GetComponent<SmallEnemy>();
								smallEnemy.OnHurt(isLeft,xpo,ypo, hitPoint);
								isFingerExit = false;
							}
							else if (jumpEnemy.transform.parent.parent.name == "ReverseBoss")
							{
								OnReverseEnemyHurt(jumpEnemy, hitPoint, isLeft);
							}
							else
							{
								OnEnemyHurt(jumpEnemy, position, hitPoint, isLeft);

							}
							//摇动开始
							direction = position - mouse;
							preJumpEnemy = jumpEnemy;
						}
						else
						{
							//摇动
							if (Vector2.Dot((position - mouse), direction) < 0)
							{
								if (jumpEnemy.CompareTag("decoration"))
								{
									Decoration decoration = jumpEnemy.transform.parent.GetComponent<Decoration>();
									decoration.SetBroke();
								}
								else if (jumpEnemy.CompareTag("SmallStone"))
								{
									ForestBossStone stone = jumpEnemy.transform.parent.parent.GetComponent<ForestBossStone>();
									stone.Dead(true);
								}
								else if (jumpEnemy.CompareTag("smallplane"))
								{
									SmallPlane plane = jumpEnemy.transform.parent.parent.GetComponent<SmallPlane>();
									plane.Dead(true);
								}
								else if (jumpEnemy.CompareTag("StoneBoss"))
								{
									StoneBoss stoneBoss = jumpEnemy.transform.parent.parent.GetComponent<StoneBoss>();
									stoneBoss.OnHurt(hitPoint);
								}
								else if (jumpEnemy.CompareTag("TreeBoss"))
								{
									TreeBoss treeBoss = jumpEnemy.transform.parent.parent.GetComponent<TreeBoss>();
									treeBoss.OnHurt(hitPoint);
								}
								else if (jumpEnemy.transform.parent.parent.CompareTag("smallshigui"))
								{
									int[] wh = LTUIInterface.instance.getResoureWH();
									float xpo = (position.x) * wh[0] / Screen.width;
									float ypo = (position.y) * wh[1] / Screen.height;
									SmallEnemy smallEnemy = jumpEnemy.transform.parent.parent.GetComponent<SmallEnemy>();
									smallEnemy.OnHurt(isLeft, xpo, ypo, hitPoint);
								}
								else if (jumpEnemy.transform.parent.parent.name == "ReverseBoss")
								{
									OnReverseEnemyHurt(jumpEnemy, hitPoint, isLeft);
								}
								else
								{
									OnEnemyHurt(jumpEnemy, position, hitPoint, isLeft);
								}
								direction = position - mouse;
								preJumpEnemy = jumpEnemy;
							}
						}
					}

				}
				// These run on every frame that has a previous sample, even when the movement was
				// too small to strike.
				mouse = position;
				GameObject touched = GetJumpEnemy(mouse, out hitPoint);
				isFlyEnemyPressed = touched != null;
				// Leaving the object, or sliding onto a different one, re-arms the fresh-strike
				// path.
				if (!isFlyEnemyPressed || touched != preJumpEnemy)
				{
					isFingerExit = true;
				}
			}
			else
			{
				mouse = position;
				isFlyEnemyPressed = GetJumpEnemy(mouse, out hitPoint) != null;
			}
    }


    /// <summary>
    /// Strikes a ReverseBoss: plays the player's hit sound, blocks repeat strikes until the pointer
    /// exits, and passes the hit point and drag side to the ReverseEnemy on the grandparent.
    /// </summary>
    void OnReverseEnemyHurt(GameObject jumpEnemy, Vector3 hitPoint, bool isLeft)
	{
			Player.self.modelControl.HitSound();
			isFingerExit = false;
		ReverseEnemy reverseEnemy = jumpEnemy.transform.parent.parent.GetComponent<ReverseEnemy>();
		reverseEnemy.OnHurt(hitPoint, isLeft);
	}
	void OnEnemyHurt(GameObject jumpEnemy, Vector2 position, Vector3 hitPoint, bool isLeft)
	{
		Enemy enemy = MapManager.GetRoadInScene(jumpEnemy, typeof(Enemy)) as Enemy;
		EnemyManager man = enemy.manager;
		// A dead enemy, or one not hurtable by touch, returns here with isFingerExit unchanged, so
		// the pointer stays armed for a fresh strike.
		if (man.CheckDead())return;
		if(!man.CheckEnmeyHurtOnTouch())return;
		isFingerExit = false;
		// Colliders under a parent named normalAttack follow the ground-hit rules below. Any other
		// collider takes the fly-hurt path, with blood and coin UI effects placed at the scaled
		// touch point.
		if (jumpEnemy.transform.parent.name.Equals("normalAttack"))
		{
			// A bomb only goes off when the player has no flying enemy, active or starting. It
			// then damages a living player by the manager's power, kills the player once HP reads
			// zero, and plays its own death.
			if (enemy.CompareTag("bomb"))
			{
				if (!Player.self.hasFlyEnemy && !Player.self.hasFlyEnemyStart)
				{
					if (Player.self.m_playerState != PlayerState.dead)
					{
						if (Player.self.attribute.CurHp > 0)
						{
							Player.self.OnHurt(man.power);
						}
						if (Player.self.attribute.CurHp == 0)
						{
							Player.self.Dead(true);
						}
					}
					man.PlayDead(true);
				}
			}
			else if (man.roadIndex == 1 && man.StartFlyHurt())
			{}
			else
			{
				int[] wh = LTUIInterface.instance.getResoureWH();
				float xpo = (position.x) * wh[0] / Screen.width;
				float ypo = (position.y) * wh[1] / Screen.height;

				if (man.isFlyNormal)
				{
					man.OnFlyHurtNormal(hitPoint);
				}
				else
				{
					// OnHurt's result is inverted into isFingerExit: when it returns false, the
					// next frame over this enemy counts as a fresh strike.
					isFingerExit = !man.OnHurt(isLeft, xpo, ypo, hitPoint);
				}
			}
		}
		else
		{
			man.OnFlyHurt();
			int[] wh = LTUIInterface.instance.getResoureWH();
			float xpo = (position.x) * wh[0] / Screen.width;
			float ypo = (position.y) * wh[1] / Screen.height;
			LTUIInterface.instance.setBiaoXuenPosition(new Vector3(xpo, ypo, 0));
			LTUIInterface.instance.setBiaoXue(true);
			LTUIInterface.instance.setBombCoin(true);
			LTUIInterface.instance.setBombCoinPosition(new Vector3(xpo, ypo, 0));
		}
	}
	

	/// <summary>
	/// Classifies one touch as a tap or a swipe. Swipes compare each frame's position with the
	/// previous one. For example, with mouse at (100,100) and the touch at (100,120), the dot with
	/// up is 1 and the rise of 20 reaches 15, so an up gesture fires.
	/// </summary>
	private void GameTouchLogic(Touch touch)
	{
		if (touch.phase == TouchPhase.Began)
		{
			startPoint = touch.position;
			isFirstPressed = true;
			// Clearing mouse makes the final else store the begin position, so swipe comparison
			// starts from the next frame.
			mouse = Vector2.zero;
		}
		else if (touch.phase == TouchPhase.Ended)
		{
			if (isFirstPressed)
			{
				isFirstPressed = false;
				// A tap needs the whole touch to stay under length pixels from where it began, and
				// no swipe may have cleared isFirstPressed.
				if (Vector2.Distance(startPoint, touch.position) < length)
				{
					if (!Player.self.isEnemyRoadTouchMode)
					{
						Player.self.SetGestureId(Gesture.click);
						Player.self.skillManager.BreakSkillChangeAnimation();
					}
					return;
				}
			}
			mouse = Vector2.zero;
		}
		if (mouse != Vector2.zero)
		{
			Vector2 position = touch.position;
			float angle = Vector2.Dot(mouseUp, (position - mouse).normalized);
		    if(angle >= angleValue)
			{
					if (position.y - mouse.y >= length)
				{
					// A fired swipe clears isFirstPressed so its release is not also taken as a
					// tap. In enemy-road mode the swipe is swallowed without a gesture.
					isFirstPressed = false;
						if(Player.self.isEnemyRoadTouchMode) {}
					else
					{
							if (Player.self.tutorialManager.IsTutorial (Tutorial.TutorialType.TYPE_PLAYER_UP))
							{
								Player.self.tutorialManager.AddTutorialType(Tutorial.TutorialType.TYPE_PLAYER_UP);
							}
							Player.self.SetGestureId(Gesture.up);
						   Player.self.skillManager.BreakSkillChangeAnimation();
						}
				}
			}
		    else if(angle <= -angleValue)
			{
					if (mouse.y - position.y >= length)
				{
					isFirstPressed = false;
						if (!Player.self.isEnemyRoadTouchMode)
				{
							if (Player.self.tutorialManager.IsTutorial (Tutorial.TutorialType.TYPE_PLAYER_DOWN))
							{
								Player.self.tutorialManager.AddTutorialType(Tutorial.TutorialType.TYPE_PLAYER_DOWN);
							}
							Player.self.SetGestureId(Gesture.down);
						Player.self.skillManager.BreakSkillChangeAnimation();
				}
			}
			}
				else if (angle > -angleValue && angle < angleValue)
			{
				// A zero movement normalizes to zero, lands in this band, and fires nothing
				// because neither x difference reaches length.
				if (mouse.x - position.x >= length)
				{
					isFirstPressed = false;
						if(Player.self.isEnemyRoadTouchMode) {}
					else
					{
							if (Player.self.tutorialManager.IsTutorial (Tutorial.TutorialType.TYPE_PLAYER_LEFT))
							{
								Player.self.tutorialManager.AddTutorialType(Tutorial.TutorialType.TYPE_PLAYER_LEFT);
							}
							Player.self.SetGestureId(Gesture.left);
							Player.self.SetChooseRoad(ChooseRoad.left);
							Player.self.skillManager.BreakSkillChangeAnimation();
					}
				}
				else if (position.x - mouse.x >= length)
				{
					isFirstPressed = false;
						if (Player.self.isEnemyRoadTouchMode) { }
						else
						{
							if (Player.self.tutorialManager.IsTutorial (Tutorial.TutorialType.TYPE_PLAYER_RIGHT))
							{
								Player.self.tutorialManager.AddTutorialType(Tutorial.TutorialType.TYPE_PLAYER_RIGHT);
							}
							Player.self.SetGestureId(Gesture.right);
							Player.self.SetChooseRoad(ChooseRoad.right);
							Player.self.skillManager.BreakSkillChangeAnimation();
					}
				}
			}
			// The current position becomes the reference for the next frame, whether or not a
			// swipe fired.
			mouse = touch.position;
		}
		else
		{
			mouse = touch.position;
		}
	}

	/// <summary>
	/// Casts a ray from the start camera through the screen point, up to 1000 units, against the
	/// Jump layer only. Returns the hit object and hit point, or null with hitPoint left at zero.
	/// </summary>
	public GameObject GetJumpEnemy(Vector3 position, out Vector3 hitPoint)
	{
		hitPoint = Vector3.zero;
		Ray ray = smoothfollow.self.startCamera.GetComponent<Camera>().ScreenPointToRay(position);
		RaycastHit hit;
		if (Physics.Raycast(ray, out hit, 1000, 1 << LayerMask.NameToLayer("Jump")))
		{
			hitPoint = hit.point;
			return hit.collider.gameObject;
		}
		return null;
	}
	/// <summary>
	/// Like GetJumpEnemy, but also claims the hit enemy's manager through IsPressed. A manager that
	/// is already pressed makes it return false, so each manager is claimed once until IsPressed
	/// goes back to false.
	/// </summary>
	public bool CheckJumpEnemy(Vector3 position, out Vector3 hitPoint)
	{
		GameObject jumpEnemy = GetJumpEnemy(position, out hitPoint);
		if (jumpEnemy != null)
		{
			EnemyManager man = MapManager.GetRoadInScene(jumpEnemy, typeof(EnemyManager)) as EnemyManager;
			if (man.IsPressed)
			{
				return false;
			}
			else
			man.IsPressed = true;
		}
		return jumpEnemy != null;
	}
	/// <summary>
	/// Static, so every instance shares it; when true it blocks keyboard shortcuts and touch
	/// gestures, but not slide strikes.
	/// </summary>
	public static bool isGameTouchClosed = false;
}
