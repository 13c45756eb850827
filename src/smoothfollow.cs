/*
 * Singleton chase camera. UpdateFollow eases height, distance and side shift toward the current
 * level's CameraAttribute plus the target offsets and any skill or enemy offsets. It then places
 * the camera behind and above target and looks at a smoothed point. LateUpdate separately blends
 * fog, background and far plane from curAttribute while the player is in fog mode. SetCurAttribute
 * chooses the attribute by level; Reset returns to wander with the default level, and StartRun
 * locks onto the player's head.
 */
using UnityEngine;

public class smoothfollow : MonoBehaviour {
	
    public static smoothfollow self;
    
    //相机参数
	public CameraAttribute attribute1;
	public CameraAttribute attribute2;
	public CameraAttribute attribute3;
	public CameraAttribute attribute4;
	public CameraAttribute forestAttribute;
	/// <summary>
	/// Set by SetCurAttribute and read by LateUpdate and UpdateFollow.
	/// </summary>
	public CameraAttribute curAttribute;
    
	public bool iflook = false;
	public Transform wanderTarget;
	public float wanderSpeed = 0.05f;
	bool isWander;
	float wanderTime = 0;
	
	//开场固定视角相机
	public Transform startCamera;
	
	//追随目标
	//相机状态
	Transform target;				//相机看着的对象
	Transform tr;					//相机自身的Transform组件
	float curHeight;				//当前相机高度
	float curDistance;				//当前相机距离
	float curShift;					//当前相机横移
	float curFogStart;				//当前雾起点
	public float curFogEnd;				//当前雾终点
    float curCameraFar;             //当前相机远裁剪面
	Color curFogColor;				//当前雾颜色
	Color curBackgroundColor;		//当前背景色
	/// <summary>
	/// Lerp rate per second for fog end and colour alpha; 0 freezes them.
	/// </summary>
	public float fogSpeed;			//雾变化速度
	
	/// <summary>
	/// Added on top of curAttribute's values; SetCurAttribute and ClearTarget zero all three.
	/// </summary>
	public float targetShift;		//目标相机横移
	public float targetHeight;		//目标相机高度
	public float targetDistance;	//目标相机距离
	
	/// <summary>
	/// Scratch values recomputed on every NormalFollow call.
	/// </summary>
	float wantedHeight;				//目标高度
	float currentHeight;			//当前高度
	
	//角色移动位置偏移
	[HideInInspector]
	public Vector3 skillPosition;				//技能时的偏移
	
	/// <summary>
	/// Both offsets are ignored while the player is dead, and skillPosition only counts while a
	/// skill is playing.
	/// </summary>
	[HideInInspector]
	public Vector3 enemyPosition;				//敌人靠近时偏移
	
	public bool isBossAttack;
	int curLevel;
	
	/// <summary>
	/// Smoothed look point, so the view does not snap when the target jumps.
	/// </summary>
	public Vector3 lookPosition;
	
	public GameObject sky;
	
	Vector3 startBossPosition;
	Quaternion startBossRotate;
	
	public bool isCameraFreeMove;	//相机自由运动开关
	public bool isPauseCamera;		//相机暂停开关
	public bool isForestBoss;		//森林boss镜头开关
	public bool isForestBossDead;	//森林boss死亡镜头开关
	void Awake(){
		self = this;
		tr = transform;
	}
	
	void Start(){
		Reset();
		StartRun();
	}
	
	/// <summary>
	/// Fog start, colour and far plane switch at once to the level's values, while fog end eases
	/// in. With fogSpeed 2 at 60 fps, each frame closes about 3% of the remaining gap.
	/// </summary>
	void LateUpdate () {
		if(Player.self.isFogMode){
			RenderSettings.fog = true;
			curFogStart =  curAttribute.fogStart;
			curFogEnd = Mathf.Lerp(curFogEnd,curAttribute.targetFogEnd,Time.deltaTime*fogSpeed);
			curFogColor = curAttribute.fogColor;
			curBackgroundColor = curAttribute.backgroudColor;
			
			curCameraFar = curAttribute.cameraFarValue;
			
			curFogColor.a = Mathf.Lerp(curFogColor.a,1,Time.deltaTime*fogSpeed);
			curBackgroundColor.a = Mathf.Lerp(curBackgroundColor.a,1,Time.deltaTime*fogSpeed);
			
			RenderSettings.fogStartDistance =  curFogStart;
			RenderSettings.fogEndDistance =  curFogEnd;
			RenderSettings.fogColor =  curFogColor;
			startCamera.camera.backgroundColor = curBackgroundColor;
            startCamera.camera.farClipPlane = curCameraFar;
		} else if(RenderSettings.fog) {
			RenderSettings.fog = false;
		}
	}
	
	
	public void UpdateFollow()
	{
		if(iflook && !isCameraFreeMove)
		{
            // During a super skill that halts running, the camera either sits at the skill's
            // camera point or stays still; normal following is skipped.
            if(Player.self.stopRunInSuperSkill)
            {
                if(SuperSkill.self.CheckRotateCamera())
                {
                    tr.position = SuperSkill.self.GetCameraPosition();
                    tr.LookAt(SuperSkill.self.m_skillTransform);
                }
                return;
            }
            
            if(isPauseCamera)
                return;
            
            Vector3 additionPos = Vector3.zero;
            if(Player.self.m_playerState!=PlayerState.dead)
			{
				if(Player.self.skillManager.playSkill)
					additionPos += skillPosition;
				additionPos += enemyPosition;
			}
			
			// Each value moves 5 times deltaTime of the gap per frame, about 8% at 60 fps, toward
			// level value plus target plus offset.
			curHeight = Mathf.Lerp(curHeight,targetHeight + curAttribute.height+additionPos.y,Time.deltaTime*5);
			curDistance = Mathf.Lerp(curDistance,targetDistance+curAttribute.distance+additionPos.z,Time.deltaTime*5);
			curShift = Mathf.Lerp(curShift,targetShift+additionPos.x,Time.deltaTime*5);
			
			NormalFollow();
		}
	}
	
	/// <summary>
	/// Needs target set by StartRun or SetCameraPosition. It puts the camera curDistance behind and
	/// curShift to the right of the target, at a separately damped height, then lerps there.
	/// </summary>
	void NormalFollow(){
		wantedHeight = target.position.y + curHeight;  
		currentHeight = transform.position.y;  
		
		// With heightDamping 30 at 60 fps the height closes half its gap per frame. Lerp clamps t
		// at 1, so at 30 fps or slower it snaps straight to the wanted height.
		currentHeight = Mathf.Lerp (currentHeight, wantedHeight, curAttribute.heightDamping * Time.deltaTime);
	 
		Vector3 pos = target.position;
		pos -= target.forward*curDistance;
		pos += target.right*curShift;
		//用这个可以达到相机随主角上下移动而不上下晃动
		pos = new Vector3(pos.x,currentHeight,pos.z);
		
		transform.position = (Vector3.Lerp(transform.position,pos,Time.deltaTime*10));
		lookPosition = Vector3.Lerp(lookPosition,target.position,Time.deltaTime*10);
		tr.LookAt(lookPosition);
	}
	
	/// <summary>
	/// Frames Player.naviLookPoint instead of the target. The camera sits curDistance behind, five
	/// times curHeight up along the target's up axis, and aims curHeight above the point.
	/// </summary>
	void NaviFollow(){
		Vector3 pos = Player.self.naviLookPoint;
		pos -= target.forward*curDistance;
		pos += target.up*curHeight*5;
		pos += target.right*curShift;
		
		transform.position = (Vector3.Lerp(transform.position,pos,Time.deltaTime*5));

		lookPosition = Player.self.naviLookPoint + target.up*curHeight;
		tr.LookAt(lookPosition);
	}
	
	public void SetCameraPosition(Transform target){
		this.target = target;
	}
	
	/// <summary>
	/// True only when the same Transform reference is being followed.
	/// </summary>
	public bool CheckCameraPosition(Transform target){
		return this.target == target;
	}
	
	/// <summary>
	/// Levels 1 to 3 hide the sky. Level 4 and any other value, including the 6 used by Reset, use
	/// attribute4 with the sky shown. Targets are zeroed, and the jump speed is taken from the
	/// chosen attribute.
	/// </summary>
	public void SetCurAttribute(int _level){
		
		curLevel = _level;
		Player.self.curLevel = curLevel;
		switch(_level){
		case 1:
			curAttribute = attribute1;
            sky.SetActive(false);
			break;
		case 2:
			curAttribute = attribute2;
            sky.SetActive(false);
			break;
		case 3:
			curAttribute = attribute3;
            sky.SetActive(false);
			break;
		case 4:
			curAttribute = attribute4;
            sky.SetActive(true);
			break;
		default:
			curAttribute = attribute4;
            sky.SetActive(true);
			break;
        }
        targetShift = 0;
        targetHeight = 0;
        targetDistance = 0;
        Player.self.jumpSpeed = curAttribute.jumpSpeed;
	}
	
	public void ClearTarget(){
		self.targetShift = 0;
		self.targetHeight = 0;
		self.targetDistance = 0;
	}
	
	/// <summary>
	/// Turns following off and enters wander with attribute4's height and distance, then starts
	/// MapManager's road setup.
	/// </summary>
	public void Reset(){
		iflook = false;
		isWander = true;
		wanderTime = 0;
        SetCurAttribute(6);
        
		curHeight = curAttribute.height;
		curDistance = curAttribute.distance;
		
		ClearTarget();
		
		MapManager.self.StartInitRoads();
		startCamera.camera.clearFlags = CameraClearFlags.Skybox;
	}
	
	/// <summary>
	/// Locks onto the player's head and refills HP to the hero's maximum. curDistance and curShift
	/// restart at 0, so UpdateFollow eases outward from the head.
	/// </summary>
	public void StartRun(){
		iflook = true;
		isWander = false;
		Player.self.m_playerState = PlayerState.normal;
		Player.self.attribute.MaxHp = LTUIInterface.instance.getCurrentRoleMaxHp(Player.self.CharacterIndex, LTUIInterface.instance.getHeroLevel(Player.self.CharacterIndex));
		
		Player.self.attribute.CurHp = Player.self.attribute.MaxHp;
		Player.self.ChangeClothes(0);
		
		curDistance = 0;
		curShift = 0;
		
		target = Player.self.m_headTransform;
		lookPosition = target.position;
		transform.position = target.position;
        
		// StartManager.StartGame reactivates this object later.
		gameObject.SetActive(false);
        
		startCamera.animation.Stop();
		isBossAttack = false;
		isCameraFreeMove = false;

		isForestBoss = false;
		isPauseCamera = false;
		
		// Puts the start camera back at its local origin once its animation is stopped.
		startCamera.transform.localPosition = Vector3.zero;
		startCamera.transform.localRotation = Quaternion.Euler(Vector3.zero);
	}
	
}
