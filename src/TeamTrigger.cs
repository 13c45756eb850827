/*
 * On the first trigger entry while the team tutorial flag is set, borrows up to two random hero
 * models other than the current character. It detaches them, places them at heroPoint and runs
 * them forward with constant acceleration. They go back to their saved parents and are hidden when
 * the first gets farther from the player than enemyVisibleDistance, or when this object is
 * disabled.
 */
using UnityEngine;
using System.Collections;

public class TeamTrigger : MonoBehaviour
{
    public Transform[] heroPoint;
    public float startSpeed;
    public float accelerate;
    /// <summary>
    /// Saved original parents; a non-null first entry marks heroes as borrowed for RecyleHeroTeam.
    /// </summary>
    Transform[] heroParent = new Transform[2];
    GameObject[] heroTeam = new GameObject[2];
    float curTime;

    void OnTriggerEnter()
    {
        if (RoadManager.self.ShowTeamTutorial)
        {
            // Clearing the flag makes this happen only once.
            RoadManager.self.ShowTeamTutorial = false;
            curTime = 0f;
            int[] randomIndexs = GameConfig.GetRandomArray(Player.self.rolesTrans.Length);
            int i = 0;
            for (int j = 0; j < randomIndexs.Length; j++)
            {
                if (randomIndexs[j] != Player.self.CharacterIndex)
                {
                    heroTeam[i] = Player.self.rolesTrans[randomIndexs[j]].gameObject;
                    heroTeam[i].transform.position = heroPoint[i].position;
                    heroTeam[i].transform.rotation = heroPoint[i].rotation;
                    heroParent[i] = heroTeam[i].transform.parent;
                    heroTeam[i].transform.parent = null;
                    heroTeam[i].transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
                    heroTeam[i].SetActive(true);
                    ModelControl control = heroTeam[i].GetComponent<ModelControl>();
                    control.playRun();
                    // Stops after two heroes; if fewer other characters exist, the remaining slots
                    // stay null.
                    if (++i == heroTeam.Length)
                    {
                        break;
                    }
                }
            }

            StartCoroutine("HeroRun");
        }
    }

    IEnumerator HeroRun()
    {
        while (!Player.self.isRestart)
        {
            curTime += Time.deltaTime;
            // Distance travelled is startSpeed * t + accelerate * t² / 2; startSpeed 4 and
            // accelerate 2 give 5 after 1 s.
            float offset = startSpeed * curTime + accelerate * Mathf.Pow(curTime, 2) / 2;
            // The loop stops at the first empty slot.
            for (int i = 0; i < heroTeam.Length && heroTeam[i] != null; i++)
            {
                heroTeam[i].transform.position = heroPoint[i].position + heroTeam[i].transform.forward * offset;
            }

            if (Vector3.Distance(Player.self.transform.position, heroTeam[0].transform.position) > Player.self.enemyVisibleDistance)
            {
                RecyleHeroTeam();
                break;
            }

            // Advances once per physics step until the restart flag is set or the team is
            // recycled.
            yield return new WaitForFixedUpdate();
        }
    }

    void OnDisable()
    {
        StopCoroutine("HeroRun");
        RecyleHeroTeam();
    }

    void RecyleHeroTeam()
    {
        // Restores only when a parent was saved, so calling this twice is harmless.
        if (heroParent[0] != null)
        {
            for (int i = 0; i < heroTeam.Length; i++)
            {
                if (heroTeam[i] != null && heroTeam[i].transform.parent == null)
                {
                    heroTeam[i].transform.parent = heroParent[i];
                    heroTeam[i].transform.localPosition = Vector3.zero;
                    heroTeam[i].transform.localRotation = Quaternion.identity;
                    heroTeam[i].transform.localScale = Vector3.one;
                    heroTeam[i].SetActive(false);
                }
                // Every slot is emptied so a later trigger starts fresh.
                heroTeam[i] = null;
            }
        }
        heroParent[0] = null;
        heroParent[1] = null;
    }
}
