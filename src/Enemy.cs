/*
 * Holds per-enemy tuning values, animation clip names and child object references, which the
 * collision trigger reaches through its manager. On Awake it caches the renderers and the
 * Animation found under relive and applies tag-specific clip speeds. PauseAnimation freezes
 * playing states, and ResumeAnimation restarts frozen ones at speed 1 and then reapplies those tag
 * speeds.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
		public float addStayTime;//停留时间
		public float addAttackTime;//两次主动攻击间的时间
		public string actionName;//动作名称
		public string runName;//移动动画名称
		public string attackName;//攻击动画名字
		public string leftHurtName;//左被击动画的名字
		public string rightHurtName;//右被击动画的名字
		public string flyUpName;//上升动画名称
		public string flyStayName;//滞留动画名称
		public string flyHurtName;//下坠动画仔子名称
		public string fallName;//下落动画名称
		public string flyDeadName;//击飞动画名称
		public string die1Name;//倒地动画名称1
		public string die2Name;//倒地动画名称2
		public float backSpeed;//被击后退速度
		public float flyStayTime;//空中停留时间
		public float startStayTime;//下落起始停顿时间
		public int jumpPercentage;//跳跃的概率
		public int flyUpPercentage;//弹飞起到的概率
		public float deadDistance;//处于死亡位置的闭值距离	
		public int actionKeyFrame;//攻击有效动画关键帧
		public int totalActionFrame;//动画总帧数
		public GameObject relive;//复活对象
		public GameObject model;//真实可见模型
		public Transform headTrans;//头部节点
		public enemyBloodPlane blood;//所含敌人血条脚本组件
		public GameObject jumpAttack;//敌人的跳跃攻击碰撞体
		public GameObject normalAttack;//敌人的常规攻击碰撞体
		public GameObject forzen;//冰冻效果
		public GameObject deadEffect;//倒地后可能出现的效果
		public GameObject warnEffect;//敌人警示效果
		public GameObject normalActiveCollider;//可攻击角色碰撞器常规的部分
		public GameObject[] actionActiveCollider;//可攻击角色碰撞器动画时才出现的
		public Transform[] deadTrans;//倒地动画出现的位置列表		
		public float timeScale = 0.2f;//出现时的动画放慢速度比
		public float stayTime = 5f;//出发后等待的时间
		public float attackTime = 1f;//两次进攻间的等待时间
		public float runSpeed = 80f;//移动速度
		public float flyHeight = 30f;//被击飞后的高度
	
		public EnemyManager manager;
		public EnemyAppear enemyAppear;
		[HideInInspector]
		public Renderer[] renderers;
		[HideInInspector]
		public Animation animation;
		[HideInInspector]
		public ParticleSystem[] particles;
	
	
		void Awake ()
		{
				// relive must be assigned before Awake, because renderers and animation are
				// searched only beneath it, not on this object.
				renderers = relive.GetComponentsInChildren<Renderer> ();
				animation = relive.GetComponentInChildren<Animation> ();
				ResetAniamtion ();
		}
		//关闭敌人产生效果的动画
		public void PauseAnimation ()
		{
				foreach (AnimationState state in animation) {
						// Only states with positive speed are zeroed, so a state already at zero
						// or playing backwards keeps its speed.
						if (state.speed > 0.0f) {
								state.speed = 0.0f;
						}
				}
		
		}
	
		//开启敌人产生效果的动画
		public void ResumeAnimation ()
		{
				bool isChanged = false;
				foreach (AnimationState state in animation) {
						// Any state at zero is set to 1, including one that was already at zero
						// before the pause; ResetAniamtion then overwrites that 1 for the run,
						// fly-up and fall clips.
						if (state.speed == 0.0f) {
								state.speed = 1.0f;
								isChanged = true;
						}
				}
				if (isChanged) {
						isChanged = false;
						ResetAniamtion ();
				}
		}
	
		void ResetAniamtion ()
		{
		
				// Objects with other tags keep their default clip speeds, and shuguai leaves
				// runName unchanged. The named clips must exist on the Animation.
				if (gameObject.CompareTag ("yelang")) {
						animation [runName].speed = 1.4f;
						animation [flyUpName].speed = 2.0f;
						animation [fallName].speed = 2.0f;
				} else if (gameObject.CompareTag ("shigui")) {
						animation [runName].speed = 1.3f;
						animation [flyUpName].speed = 2.0f;
						animation [fallName].speed = 2.5f;
				} else if (gameObject.CompareTag ("shuguai")) {
				
						animation [flyUpName].speed = 2.0f;
						animation [fallName].speed = 2.5f;
				}
		
		}
}
