using UnityEngine;

/// <summary>
/// Nickname dialog. AldeniaSDK.IsNameOK reports the server's check of the new name: an accepted name
/// closes the dialog, a refused one leaves it open for another try.
/// </summary>
public class UpdateNicknameUI : MonoBehaviour
{
    public static UpdateNicknameUI self;

    void Awake()
    {
        self = this;
    }

    public void UpdateName(bool ok)
    {
        if (ok)
        {
            gameObject.SetActive(false);
        }
    }
}
