/*
 * Shows an ad texture on a mesh and passes clicks on it to aldeniaSDK; closing it hides the panel
 * named UIAdsName and opens MainMenuPanel.
 */
using UnityEngine;

public class UIAdvertisement : MonoBehaviour {

    public MeshRenderer adRender;

    public static UIAdvertisement instance;

	public static string UIAdsName = "AdShow";
	void Awake () {
        instance = this;
	}
    /// <summary>
    /// 设置渲染
    /// </summary>
    /// <param name="texture"></param>
    public void setRender(Texture texture)
    {
        // Renderer.material gives this renderer its own material instance, so only adRender
        // changes.
        adRender.material.mainTexture = texture;
    }
    /// <summary>
    /// 广告按钮点击
    /// </summary>
    public void ClickImg()
    {
        AldeniaManager.instance.aldeniaSDK.onActivityClick();
    }
	/// <summary>
	/// 关闭按钮
	/// </summary>
	public void OnClose(){
		LTUIManager.instance.HidePanel(UIAdsName,true);
        LTUIManager.instance.ShowPanel("MainMenuPanel",0);
	}
}
