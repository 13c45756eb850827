/*
 * Hides this object and its parent five seconds after it is enabled; OnEnable restarts the count
 * so each enable gets the full delay.
 */
using UnityEngine;

public class StoneBossDead : MonoBehaviour
{
    float curTime;

    void Update()
    {
        if (curTime < 5f)
        {
            curTime += Time.deltaTime;
        }
        else
        {
            gameObject.SetActive(false);            
            transform.parent.gameObject.SetActive(false);
        }
    }

    void OnEnable()
    {
        curTime = 0f;
    }
}
