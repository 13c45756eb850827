/*
 * Sets up and tears down the contents of one road segment: coins along spline paths, snowballs,
 * bosses, safe zones and traps. Awake reads the spline children under `coin` and the trap
 * components on this object, so it must run before any Show call. The Show methods are called
 * separately and take items from the shared ObjectPool, parenting them under GameControl.items.
 * OnDisable returns the pooled coins and recycles every trap component found, so a segment can be
 * disabled and reused.
 */
using UnityEngine;

// 路段通用的管理器
public class ObjectUtil : MonoBehaviour
{
    /// <summary>
    /// Coins placed per spline. The `coins` array size is this value times the spline count, so
    /// changing it after Awake breaks slot indexing.
    /// </summary>
    public int coinCount = 15;
    //金币、小鸟障碍物，遍历signpath的孩子结点,
    public GameObject coin;
    public GameObject other;
    //桥梁相关的物品
    public GameObject bridge;
    
    //防止障碍物生成的安全区域
    public GameObject safe;
    //雪球物品集，用来访问和重置状态
    public GameObject[] snowBall;
    //Boss物品集
	public GameObject[] boss;
    

    //signPath的个数,用于coinControllers的初始化
    private int controllerCount;
    /// <summary>
    /// One entry per child of `coin`, in child order; it stays null when `coin` has no children.
    /// </summary>
    private SplineController[] coinControllers;   
    //存储已经生成的coins集合    
    GameObject[] coins;
    //存储已经生成的other集合
    private GameObject[] enemys;
    
    /// <summary>
    /// When true every spline gets coins; otherwise one spline is chosen at random.
    /// </summary>
    public bool showAllCoins = false;
    public bool shiftCoin = false;
    /// <summary>
    /// Sideways offset in world units, applied as -1, 0 or +1 times this value.
    /// </summary>
    public int shiftWidth = 15;
    public StoryTrigger story;

    /// <summary>
    /// Candidate trap tags. ShowTrap reads the last two characters of each tag as the trap number.
    /// </summary>
    public string[] activeTrapTags;

    private Trap01Util trap01;
    private Trap02Util trap02;
    private Trap03Util trap03;
    private Trap04Util trap04;
    private Trap05Util trap05;
    private Trap06Util trap06;
    private Trap07Util trap07;
    private Trap08Util trap08;
    private Trap09Util trap09;
    private Trap10Util trap10;
    private Trap11Util trap11;
    private Trap12Util trap12;
    private Trap13Util trap13;
    private Trap14Util trap14;
    private Trap15Util trap15;

    /// <summary>
    /// Awake runs before OnEnable and any Show call, so the controller array, the coin slots and
    /// the trap lookups all exist before they are used.
    /// </summary>
    void Awake()
    {
        //得到signs的子节点生成金币
        //得到SignPath的孩子结点,用来生金币
        controllerCount = coin.transform.GetChildCount();
        //创建数组存储id,存储孩子结点的SplineController脚本
        if (controllerCount > 0)
        {
            coinControllers = new SplineController[controllerCount];
            for (int i = 0; i < controllerCount; i++)
            {
                //遍历signPath的孩子结点，并保存结点脚本
                coinControllers[i] = coin.transform.GetChild(i).GetComponent<SplineController>();
            }
        }

        // With no spline children this length is zero, which leaves nothing for OnDisable to
        // return.
        coins = new GameObject[coinCount * controllerCount];

        //获取陷阱脚本
        trap01 = GetComponent<Trap01Util>();
        trap02 = GetComponent<Trap02Util>();
        trap03 = GetComponent<Trap03Util>();
        trap04 = GetComponent<Trap04Util>();
        trap05 = GetComponent<Trap05Util>();
        trap06 = GetComponent<Trap06Util>();
        trap07 = GetComponent<Trap07Util>();
        trap08 = GetComponent<Trap08Util>();
        trap09 = GetComponent<Trap09Util>();
        trap10 = GetComponent<Trap10Util>();
        trap11 = GetComponent<Trap11Util>();
        trap12 = GetComponent<Trap12Util>();
        trap13 = GetComponent<Trap13Util>();
        trap14 = GetComponent<Trap14Util>();
        trap15 = GetComponent<Trap15Util>();
    }

    // 显示路线上的金币
    public void ShowCoins(bool show)
    {
        // With zero splines or show set to false nothing is spawned.
        if (show && controllerCount > 0)
        {
            if (showAllCoins)
            {
                //显示所有路线上的金币
                for (int controllerId = 0; controllerId < controllerCount; controllerId++)
                {
                    ShowCoinsInSpline(controllerId);
                }
            }
            else
            {
                //随机选择一条路线显示金币
                int picked = Random.Range(0, controllerCount);
                ShowCoinsInSpline(picked);
            }
        }
    }

    /// <summary>
    /// Fills the slots of one spline with pooled pickups, spaced evenly along the path. If a slot
    /// already holds an object it is overwritten without being returned to the pool.
    /// </summary>
    private void ShowCoinsInSpline(int index)
    {
        SplineController sc = coinControllers[index];
        sc.Setup(true);
        float curShift = 0;
        for (int i = 0; i < coinCount; i++)
        {
            if (!Player.self.attribute.ColorCrystal)
            {
                coins[index * coinCount + i] = ObjectPool.self.getObject("coin");
            }
            else
            {
                // The roll shrinks as m_step grows, which makes items more likely. At m_step 0 the
                // factor is 1, so item 04 has a 1% chance, item 03 2%, item 02 3% and coin 94%. At
                // m_step 1000 the factor is 0.5, and the odds double to 2%, 4% and 6%. From m_step
                // 1400 the factor stays at its 0.3 floor.
                float r = Random.Range(0, 100f) * Mathf.Clamp(1 - RoadManager.self.m_step * 0.0005f, 0.3f, 1f);
                if (r < 1)
                {
                    coins[index * coinCount + i] = ObjectPool.self.getObject("item 04");
                }
                else if (r < 3)
                {
                    coins[index * coinCount + i] = ObjectPool.self.getObject("item 03");
                }
                else if (r < 6)
                {
                    coins[index * coinCount + i] = ObjectPool.self.getObject("item 02");
                }
                else
                {
                    coins[index * coinCount + i] = ObjectPool.self.getObject("coin");
                }
            }

            // The fraction runs from 0 up to (coinCount-1)/coinCount, so with 15 coins the last
            // coin sits at 14/15 and none sits at the path's end.
            coins[index * coinCount + i].transform.rotation = sc.getQuaternion((float)i / (float)coinCount);
            coins[index * coinCount + i].transform.position = sc.getPoint((float)i / (float)coinCount);

            if (shiftCoin)
            {
                // A new lane is chosen every 10 coins, so coins come in runs of up to 10 in the
                // same lane.
                if (i % 10 == 0)
                {
                    // The integer Random.Range gives -1, 0 or 1, meaning left, centre or right.
                    curShift = Random.Range(-1, 2);
                }
                coins[index * coinCount + i].transform.position += coins[index * coinCount + i].transform.right * curShift * shiftWidth;
            }

            coins[index * coinCount + i].SetActive(true);

            //重置
            Item01Trigger itemScript = coins[index * coinCount + i].GetComponent<Item01Trigger>();
            // Every pooled object returned above must carry an Item01Trigger, because Reset is
            // called on it without a null check.
            itemScript.Reset();

            coins[index * coinCount + i].transform.parent = GameControl.items.transform;
        }
    }

    /// <summary>
    /// Calls Reset on the SnowRotate of every entry in snowBall; each entry needs that component.
    /// </summary>
    public void ShowSnowBall()
    {
        foreach (GameObject go in snowBall)
        {
            SnowRotate snowScript = go.GetComponent<SnowRotate>();
            snowScript.Reset();
        }
    }

    public void ShowSkill(bool show)
    {
    }

    /// <summary>
    /// The entry at index id is reset: index 0 as a TreeBoss and index 1 as a StoneBoss. The first
    /// EnterBossTrigger found in the children is told which boss is active. All other non-null
    /// entries are deactivated. An id outside the array only deactivates entries.
    /// </summary>
    public void ShowBoss(int id)
    {
        if (boss != null)
        {
            // 重置boss状态
            for (int i = 0; i < boss.Length; i++)
            {
                if (i == id)
                {
                    //激活
                    if (i == 0)
                    {
                        TreeBoss treeBoss = boss[i].GetComponent<TreeBoss>();
                        treeBoss.Reset();
                    }
                    else if (i == 1)
                    {
                        StoneBoss stoneBoss = boss[i].GetComponent<StoneBoss>();
                        stoneBoss.Reset();
                    }
					
					EnterBossTrigger enterBossTrigger = GetComponentInChildren<EnterBossTrigger>();
					enterBossTrigger.bossId = id;
					
                }
                else if (boss[i] != null)
                {
                    boss[i].SetActive(false);
                }
            }
        }
    }
    public void ShowTreasure(bool show)
    {
    }

    /// <summary>
    /// Safe-zone children are shown only while the snowball character skill is present or SafeTime
    /// is positive; otherwise all of them are hidden.
    /// </summary>
    public void ShowSafe()
    {
        if (safe != null)
        {
            int childCount = safe.transform.childCount;
            bool showSafe = Player.self.skillManager.CheckCharacterSkill(SkillManager.CharacterSkill.CHARACTER_SKILL_SNOWBALL) || Player.self.SafeTime > 0;
            for (int i = 0; i < childCount; i++)
            {
                safe.transform.GetChild(i).gameObject.SetActive(showSafe);
            }
        }
    }

    public void ShowTrap()
    {
        // The integer roll is 0 to 99, so with levelChangeCount 0 a trap appears 70% of the time,
        // and with 10 it appears 80% of the time.
        if (activeTrapTags != null && activeTrapTags.Length > 0 && Random.Range(0, 100) >= 30 - RoadManager.self.levelChangeCount)
        {
            string trapTag = activeTrapTags[Random.Range(0, activeTrapTags.Length)];
            // For a tag ending in "07" this gives 7. A tag shorter than two characters makes
            // Substring throw, and a non-numeric ending makes int.Parse throw.
            int trapID = int.Parse(trapTag.Substring(trapTag.Length - 2));
            switch (trapID)
            {
                case 1:
                    trap01.Init(trapTag, GameControl.items.transform);
                    break;
                case 2:
                    trap02.Init(trapTag, GameControl.items.transform);
                    break;
                case 3:
                    trap03.Init(trapTag, GameControl.items.transform);
                    break;
                case 4:
                    trap04.Init(trapTag, GameControl.items.transform);
                    break;
                case 5:
                    trap05.Init(trapTag, GameControl.items.transform);
                    break;
                case 6:
                    trap06.Init(trapTag, GameControl.items.transform);
                    break;
                case 7:
                    trap07.Init(trapTag, GameControl.items.transform);
                    break;
                case 8:
                    trap08.Init(trapTag, GameControl.items.transform);
                    break;
                case 9:
                    trap09.Init(trapTag, GameControl.items.transform);
                    break;
                case 10:
                    trap10.Init(trapTag, GameControl.items.transform);
                    break;
                case 11:
                    trap11.Init(trapTag, GameControl.items.transform);
                    break;
                case 12:
                    trap12.Init(trapTag, GameControl.items.transform);
                    break;
                case 13:
                    trap13.Init(trapTag, GameControl.items.transform);
                    break;
                case 14:
                    trap14.Init(trapTag, GameControl.items.transform);
                    break;
                case 15:
                    trap15.Init(trapTag, GameControl.items.transform);
                    break;
                // Ids outside 1 to 15 place no trap.
                default:
                    break;
            }
        }
    }
    // 激活当前地图
    void OnEnable()
    {
        if (other != null)
        {
            other.SetActive(true);
        }
    }

    // 回收当前地图
    void OnDisable()
    {
        //回收金币
        for (int i = 0; i < coins.Length; i++)
        {
            // Slots are cleared after they are returned, so disabling twice cannot hand the same
            // coin back to the pool twice.
            if (coins[i] != null)
            {
                ObjectPool.self.addObject(coins[i]);
                coins[i] = null;
            }
        }
        // 回收陷阱
        if (trap01 != null)
        {
            trap01.Recycle();
        }
        if (trap02 != null)
        {
            trap02.Recycle();
        }
        if (trap03 != null)
        {
            trap03.Recycle();
        }
        if (trap04 != null)
        {
            trap04.Recycle();
        }
        if (trap05 != null)
        {
            trap05.Recycle();
        }
        if (trap06 != null)
        {
            trap06.Recycle();
        }
        if (trap07 != null)
        {
            trap07.Recycle();
        }
        if (trap08 != null)
        {
            trap08.Recycle();
        }
        if (trap09 != null)
        {
            trap09.Recycle();
        }
        if (trap10 != null)
        {
            trap10.Recycle();
        }
        if (trap11 != null)
        {
            trap11.Recycle();
        }
        if (trap12 != null)
        {
            trap12.Recycle();
        }
        if (trap13 != null)
        {
            trap13.Recycle();
        }
        if (trap14 != null)
        {
            trap14.Recycle();
        }
        if (trap15 != null)
        {
            trap15.Recycle();
        }
    }
}
