using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Forest boss, sibling of StoneBoss: shown by EnterBossTrigger once the opening has played, it
/// stands while the player, held in place, slashes it (Scoll) until its hit points run out, and
/// sends a small stone ghost (SmallEnemy) at him every smallEnemyInterval seconds.
/// </summary>
public class TreeBoss : MonoBehaviour
{
    public string standName;
    public string hurtName;
    public string deadName;

    public Animation ani;
    public enemyBloodPlane blood;
    public BossLevel[] bossLevel;
    public float warnTime;
    public float smallEnemyInterval;

    // The ghosts sent, dead or alive, until ClearEnemy hands them back to the pool.
    static List<GameObject> smallEnemys = new List<GameObject>();
    int hitPoint;
    float curSmallEnemyTime;
    float curWarnTime;
    bool isDeadDelay;
    float curDeadTime;

    void FixedUpdate()
    {
        if (Player.self == null || Player.self.CheckGamePause())
        {
            return;
        }
        // Dead boss: as StoneBoss, the player runs on, and the boss hides 0.5 s after its death
        // clip stops.
        if (CheckDead())
        {
            Player.self.stopRunInBossLevel = false;
            ShowBlood(false);
            if (!ani.isPlaying && !isDeadDelay)
            {
                isDeadDelay = true;
                curDeadTime = 0;
            }
            if (isDeadDelay)
            {
                if (curDeadTime < 0.5f)
                {
                    curDeadTime += Time.deltaTime;
                }
                else
                {
                    gameObject.SetActive(false);
                }
            }
            return;
        }
        if (smoothfollow.self.isBossAttack)
        {
            // The warning raised when the boss appears shows for warnTime with the HP bar.
            if (LTUIInterface.instance.getWarning())
            {
                if (curWarnTime < warnTime)
                {
                    curWarnTime += Time.deltaTime;
                    ShowBlood(true);
                }
                else
                {
                    curWarnTime = 0f;
                    LTUIInterface.instance.setWarning(false);
                }
            }
            if (!ani.isPlaying)
            {
                PlayStand();
            }
            curSmallEnemyTime += Time.deltaTime;
            if (curSmallEnemyTime >= smallEnemyInterval)
            {
                curSmallEnemyTime = 0f;
                CreateSmallEnemy();
            }
        }
    }

    /// <summary>
    /// A ghost from the pool starts at the boss and runs at the player. It is a child of the boss,
    /// so it goes when the dead boss hides or its road goes back to the pool.
    /// </summary>
    void CreateSmallEnemy()
    {
        GameObject smallEnemy = ObjectPool.self.getObject("smallshigui");
        smallEnemy.transform.parent = transform;
        smallEnemy.transform.position = transform.position;
        smallEnemy.SetActive(true);
        smallEnemy.GetComponent<SmallEnemy>().OnStart(false);
        smallEnemys.Add(smallEnemy);
    }

    void OnEnable()
    {
        PlayStand();
    }

    void ShowBlood(bool isShow)
    {
        if (blood.gameObject.activeSelf != isShow)
        {
            blood.gameObject.SetActive(isShow);
        }
    }

    public bool CheckDead()
    {
        return hitPoint <= 0;
    }

    /// <summary>
    /// Full state reset for a new fight; leaves the object inactive, to be shown later.
    /// </summary>
    public void Reset()
    {
        // Boss roads of either kind count up StoneBoss.stoneBossLevelIndex (1-based).
        BossLevel curBossLevel = StoneBoss.stoneBossLevelIndex <= bossLevel.Length ? bossLevel[StoneBoss.stoneBossLevelIndex - 1] : bossLevel[bossLevel.Length - 1];
        blood.Reset(curBossLevel.hitPoint, curBossLevel.level);
        hitPoint = curBossLevel.hitPoint;
        curWarnTime = 0f;
        curSmallEnemyTime = 0f;
        ClearEnemy();
        isDeadDelay = false;
        PlayStand();
        ShowBlood(false);
        if (smoothfollow.self != null)
        {
            smoothfollow.self.isForestBossDead = false;
        }
        gameObject.SetActive(false);
    }

    public void OnHurt(Vector3 position)
    {
        if (hitPoint > 0)
        {
            // The double-attack item makes each hit take two points.
            int attackItemCount = ItemsFactory.factory.CheckAItemUsed(ItemType.ITEM_DOUBLEATTACK) ? 2 : 1;
            hitPoint -= attackItemCount;
            blood.curValue -= attackItemCount;
            GameConfig.CreateBloodEffect(position);
            if (hitPoint <= 0)
            {
                blood.curValue = 0f;
                PlayDead();
            }
            else
            {
                Player.self.modelControl.HitSound();
                PlayHurt();
            }
        }
    }

    /// <summary>
    /// Instant kill from a super skill; also clears the warning.
    /// </summary>
    public void PlayDeadAsSuperSkill()
    {
        if (!CheckDead())
        {
            hitPoint = 0;
            blood.curValue = 0f;
            PlayDead();
            LTUIInterface.instance.setWarning(false);
        }
    }

    /// <summary>
    /// Called on every revive, and for a new fight: the ghosts sent go back to the pool (those of a
    /// scene since unloaded are gone already).
    /// </summary>
    public static void ClearEnemy()
    {
        for (int i = 0; i < smallEnemys.Count; i++)
        {
            if (smallEnemys[i] != null)
            {
                ObjectPool.self.addObject(smallEnemys[i]);
            }
        }
        smallEnemys.Clear();
    }

    void PlayStand()
    {
        ani.Play(standName);
    }

    void PlayHurt()
    {
        ani.Stop();
        ani.Play(hurtName);
    }

    /// <summary>
    /// Drops a rune as StoneBoss does (60% green, 30% blue, 10% yellow), ends the boss camera and
    /// counts the kill.
    /// </summary>
    void PlayDead()
    {
        int manyNum = Random.Range(0, 100);
        if (manyNum < 60)
        {
            Player.self.bossStone = ObjectPool.self.getObject("greendfushi");
        }
        else if (manyNum < 90)
        {
            Player.self.bossStone = ObjectPool.self.getObject("bluefushi");
        }
        else
        {
            Player.self.bossStone = ObjectPool.self.getObject("yellowdfushi");
        }
        Player.self.bossStone.SetActive(true);
        Player.self.bossStone.transform.position = transform.position;
        Player.self.bossStone.transform.rotation = transform.rotation;
        ani.Play(deadName);
        smoothfollow.self.isForestBoss = false;
        smoothfollow.self.isBossAttack = false;
        smoothfollow.self.isPauseCamera = false;
        smoothfollow.self.isForestBossDead = true;
        Player.self.attribute.KillBossCount++;
    }
}
