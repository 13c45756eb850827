using UnityEngine;

/// <summary>
/// Holds the platform SDK (AldeniaSDK), the log sender and the channel SDK, and starts the first two.
/// aldeniaSDK and logSender are components set in the inspector; channelSDK is the plugin's C# face.
/// </summary>
public class AldeniaManager : MonoBehaviour
{
    public static AldeniaManager instance;

    public AldeniaSDK aldeniaSDK;
    public LogSender logSender;
    public ChannelSdk channelSDK;

    void Awake()
    {
        instance = this;
        channelSDK = new ChannelSdk();
    }

    void Start()
    {
        // The SDK first: LogSender.Initialize takes the Java class that initSDK creates (Android only).
        aldeniaSDK.initSDK();
        logSender.Initialize();
    }
}
