/*
 * Runs the opening sequence. OnEnable resets the start camera, parks the extra characters hidden
 * under otherTrans, freezes the StartAnimation clip on its first frame and loads the selected
 * hero. StartAnimation, on a button press, plays that clip, shows the matching extra character and
 * starts the follow camera. StartGame hands rendering from the start camera to smoothfollow and
 * opens the run panel. It relies on the Player, smoothfollow and LTUIInterface singletons.
 */
using UnityEngine;

public class StartManager : MonoBehaviour {
	public static StartManager self;
	public Transform otherTrans;
	public GameObject[] otherCharacters;	//其他角色
	public Camera startCamera;				//开场摄像机
	ModelControl otherCharacterController;
	bool firstGame = false;					//第一次游戏
	public bool startAnimation;
	
	public bool isMainMenu;
	
	float initFieldOfView;
    
	void Awake(){
		self = this;
        // Recorded so OnEnable can restore the start camera's field of view; a value of zero is
        // treated as not recorded.
        initFieldOfView = startCamera.camera.fieldOfView;
	}
	
	void OnEnable(){
        startCamera.depth = 0.1f;
		startCamera.gameObject.SetActive(true);
        if(initFieldOfView != 0)
            startCamera.camera.fieldOfView = initFieldOfView;
        
		for(int i=0;i<otherCharacters.Length;i++){
			otherCharacters[i].transform.parent = otherTrans;
			otherCharacters[i].transform.localPosition = Vector3.zero;
			otherCharacters[i].SetActive(false);
		}
        
		animation.Play("StartAnimation");
        
		// Speed 0 at time 0 holds the clip's first pose until StartAnimation sets speed 1.
		animation["StartAnimation"].speed = 0;
		animation["StartAnimation"].time = 0;
		Player.self.attribute.ResetAttribute();
        
		startAnimation = true;
		isMainMenu = true;
		ChangePlayer();
		
	}
	public void ChangePlayer(){
     
		// Takes the hero id from the UI when it exists; otherwise the player's current index is
		// kept.
		if(LTUIInterface.instance != null){
			Player.self.CharacterIndex = LTUIInterface.instance.getHeroId();
		}
        
        Player.self.SetModel(Player.self.CharacterIndex);

        // Plays actionName[1], restarts the super-skill particles, then queues actionName[0] to
        // follow it.
        Player.self.modelControl.ani.Play(UIconfig.actionName[1]);
        Player.self.modelControl.GetParticleManager().StopSuperSkill();
        Player.self.modelControl.GetParticleManager().PlaySuperSkill();
        Player.self.modelControl.ani.PlayQueued(UIconfig.actionName[0]);

		// Max HP comes from the UI for the hero's index and level, and HP starts full.
		Player.self.attribute.MaxHp = LTUIInterface.instance.getCurrentRoleMaxHp(Player.self.CharacterIndex, LTUIInterface.instance.getHeroLevel(Player.self.CharacterIndex));
		Player.self.attribute.CurHp = Player.self.attribute.MaxHp;
	}

	
	void ChangeCharacter(){		//开场跳转角色
		int index = Player.self.CharacterIndex;
		// Only the extra character whose index matches the hero stays active, and its ModelControl
		// is kept.
		for(int i=0;i<otherCharacters.Length;i++){
			otherCharacters[i].SetActive(i == index);
			if(i == index)
				otherCharacterController = otherCharacters[i].GetComponent<ModelControl>();
		}
		
		// An index past the array, such as 5 with three characters, falls back to the first one.
		if(index >= otherCharacters.Length)
		{
			otherCharacters[0].SetActive(true);
			otherCharacterController = otherCharacters[0].GetComponent<ModelControl>();
		}
	}
	
	public void StartAnimation(){		//按钮press
		Player.self.EnterNavi(false,null,0);
		isMainMenu = false;
		for(int i=0;i<otherCharacters.Length;i++){
			otherCharacters[i].transform.parent = otherTrans;
			otherCharacters[i].transform.localPosition = Vector3.zero;
            otherCharacters[i].transform.localRotation = Quaternion.identity;
		}
		ChangeCharacter();
        
        Player.self.modelControl.GetParticleManager().StopSuperSkill();
        
		animation["StartAnimation"].time = 0;
		animation["StartAnimation"].speed = 1;
		animation.Play("StartAnimation");
        
		smoothfollow.self.StartRun();
		// DirectStart repeats ChangeCharacter, sets the player model and calls StartRun a second
		// time.
		DirectStart();
		Player.self.isRestart = false;
	}
	
	void OtherCharacterReady(){		//他角色准备完毕
		Player.self.SetModel(Player.self.CharacterIndex);
		smoothfollow.self.StartRun();
	}
	
	public void DirectStart(){	//基本直接开始游戏
		ChangeCharacter();
		OtherCharacterReady();
	}

	void StartGame(){
		animation.Stop();
        
		// The start camera drops behind at depth -1 and is switched off, while smoothfollow's
		// camera takes depth 0.1 and is reactivated.
		startCamera.depth = -1f;
		startCamera.gameObject.SetActive(false);
		startAnimation = false;
        
		smoothfollow.self.startCamera.camera.depth = 0.1f;
		smoothfollow.self.gameObject.SetActive(true);
		
		if(LTUIManager.instance != null ){
			LTUIManager.instance.ShowPanel("GameRunPanel",300);
			UIGameRun uirun =LTUIManager.instance.GetPanel("GameRunPanel").GetComponent<UIGameRun>();
			uirun.heroId = LTUIInterface.instance.getHeroId();
			LTUIManager.instance.GetPanel("GameRunPanel").GetComponent<UIgameEffect>().SendMessage("FlushAll");
		}
	}
	
}
