/*
 * A persistent one-shot loader that either instantiates a model from local Resources or downloads
 * a cached asset bundle and passes the instance to a callback; it can instead post a device-info
 * log form. Every path finishes by destroying the loader's GameObject. OnDestroy then asks
 * HeroSoundsControls to drop the loader by model id. getModel must run first, because doLoadModel
 * reads the modelId, version and callback it stores.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class NetLoader:MonoBehaviour{
    string msgSendURL = "http://logs.example:8100/game/addAppLog";
    string petModelPath = "http://models.example/u3d/223";
    /// <summary>
    /// Holds whichever request is in flight, download or log post, so getLoadPecent reports on
    /// either.
    /// </summary>
    WWW www;

    public delegate void LoadModelCallback(string _modelId,GameObject obj);
    public LoadModelCallback callback;
    
    string modelId = string.Empty;
    int modelVersion = 1;
    string isLoadLocal = "0";
    private void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }
    /// <summary>
    /// _modelId must be "id_flag": for example "77_1" sets modelId "77" and loads from
    /// Resources/PetEggs, while any flag other than "1" downloads "77.unity3d" instead.
    /// </summary>
    public void getModel(string _modelId,int _modelVersion,LoadModelCallback _callback){
        string[] strArr = _modelId.Split('_');
        modelId = strArr[0];
        isLoadLocal = strArr[1];
        modelVersion = _modelVersion;
        callback = _callback;
        if(isLoadLocal == "1")
        {
            Debug.Log("loadLocalModel.modelName:"+modelId+".StartTime:"+Time.time);
            GameObject obj = Resources.Load("PetEggs/"+modelId,typeof(GameObject)) as GameObject;
            if(callback != null)
                 callback(modelId,Instantiate(obj) as GameObject);
            Debug.Log("loadLocalModel.modelName:"+modelId+".LoadedTime:"+Time.time);
            destroyThis();
        }
        else
        {
           StartCoroutine("doLoadModel");
        }
    }

    IEnumerator doLoadModel()
    {
        Debug.Log("doLoadModel.modelName:"+modelId+".StartTime:"+Time.time);
        // The version keys Unity's bundle cache: the same path and version reuse the cached copy,
        // and a higher version forces a fresh download.
        www = WWW.LoadFromCacheOrDownload(petModelPath+"/"+modelId+".unity3d",modelVersion);
        yield return www;
        if(www.error != null)
        {
            // On a network error the tips panel shows entry 4; the loader is still destroyed at
            // the end.
            if(www.error.Length > 0)
            {
                LTUIManager.instance.ShowPanel("TipsShowPanel",0);
                UITipShow tip = LTUIManager.instance.GetPanel("TipsShowPanel").GetComponent<UITipShow>();
                tip.showIndex = 4;
                tip.FlushAll(tip.showIndex);
                Debug.Log("InternetError."+www.error);
            }
        }
        else
        {
            Debug.Log("doLoadModel.modelName:"+modelId+".LoadedTime:"+Time.time);
            AssetBundle bundle = www.assetBundle;
            // With no callback nothing is instantiated and the loader is removed from
            // HeroSoundsControls at once.
            if(callback != null)
                callback(modelId,Instantiate(bundle.Load(modelId)) as GameObject);
            else
                HeroSoundsControls.self.deleteLoader(modelId);
            // Unload(false) frees the bundle itself but keeps the instantiated object and the
            // assets it uses.
            bundle.Unload(false);
            Debug.Log("doLoadModel.modelName:"+modelId+".CallbackOver.");
        }
        destroyThis();
    }

    /// <summary>
    /// Returns 0 before any request or after an error, otherwise the request's progress from 0 to
    /// 1.
    /// </summary>
    public float getLoadPecent(){
        if(www != null){
          if(www.error != null)
              return 0;
            else
              return www.progress;
        }
        else
            return 0;
    }

    //====== 开始发送指定log =========
    public void startSendLog(int step){
            // The step is handed to the coroutine as its single argument and becomes the form's
            // type field.
            StartCoroutine("doSendStepLogMsg",step);
    }

    IEnumerator doSendStepLogMsg(int step){
          WWWForm form = new WWWForm();   
          form.AddField("type",step);
          form.AddField("imei",SystemInfo.deviceUniqueIdentifier.ToString());
          form.AddField("name",SystemInfo.deviceModel.ToString());
          if(AldeniaManager.instance!=null)
          form.AddField("app_id",AldeniaManager.instance.aldeniaSDK.appId.ToString());
          // Reuses www, so getLoadPecent also tracks this post.
          www = new WWW(msgSendURL,form);
          yield return www;
          if(www.error != null){
                Debug.Log(www.error);
          }else{
              Debug.Log(www.text);
          }
          Debug.Log("sendLogOver"+step);
          destroyThis();
    }

    /// <summary>
    /// Also runs after a log post, when modelId can still be empty.
    /// </summary>
    void OnDestroy(){
        HeroSoundsControls.self.deleteLoader(modelId);
    }

    public void destroyThis(){
        Destroy(gameObject);
    }
}
