using UnityEngine;

/// <summary>
/// Holds the platform SDK's C# face (its rank page).
/// </summary>
public class SDKManager : MonoBehaviour
{
    public static SDKManager instance;

    public PlatformSdk sdkInstance;

    void Awake()
    {
        instance = this;
        sdkInstance = new PlatformSdk();
    }
}
