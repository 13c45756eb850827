using UnityEngine;

/// <summary>
/// Forest boss, sibling of StoneBoss: shown by EnterBossTrigger once the opening has played, it
/// stands while the player, held in place, slashes it (Scoll) until its hit points run out.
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

    int hitPoint;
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
        }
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
    /// Called on every revive. The tree boss sends out no enemies of its own, so there is
    /// nothing of it to clear.
    /// </summary>
    public static void ClearEnemy()
    {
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
