/*
 * Preloads and pools scene objects, keyed by object name. Awake starts initObjects, which loads
 * each listed prefab and pools one copy of it, then shows the menu and adds 100 coins, 10 of each
 * enemy and 10 blood effects. getObject removes and returns the oldest pooled copy, and addObject
 * deactivates a copy and files it back under its name.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/*
 * 初始化 对象池
 * **/
public class ObjectPool : MonoBehaviour {
	public static ObjectPool self;
	public string[] prefabs;
	public string coin;
	public string[] enemys;
	public string bloodEffect;

	public MaterialsInfo[] materialsInfo;
	
	private GameObject[] prefabs_obj;

	Dictionary<string, List<GameObject>> dics;

	Vector3 initLocation;

	List<GameObject> tmpList;

	Transform trans;
	
	private float progress;
	
	void Awake() {
		
		self = this;
		
		dics = new Dictionary<string, List<GameObject>>();
		
		initLocation = Vector3.one * 1000;
		
		trans = transform;
		
		StartCoroutine(initObjects());
			
	}
	public float Getprogress()
	{
		return progress;
	}
	
	IEnumerator initObjects() {
		
		int len = prefabs.Length;
		
		// With 10 prefabs, i = 5 gives 0.2 + 0.8 × 5/10 = 0.6; progress jumps to 1 only after
		// unused assets are unloaded.
		float ui_progress = 0.2f;
		prefabs_obj = new GameObject[len];
		for (int i = 0; i < len; i++)
		{
			prefabs_obj[i] = (Resources.Load(prefabs[i], typeof(GameObject))) as GameObject;
			GameObject obj = (GameObject)Instantiate(prefabs_obj[i], initLocation, Quaternion.identity);
			obj.name = prefabs[i];
			// Yields on every fifth prefab (i = 0, 5, 10 …) to spread loading over frames.
			if (i % 5 == 0)
				yield return 1;
			progress = ui_progress + 0.8f * (float)i/len;
			addObject(obj);
		}
		yield return Resources.UnloadUnusedAssets();
		progress = 1.0f;
		LTUIInterface.instance.setState(0);
		LTUIManager.instance.ShowPanel("GameRunPanel",0);
		LTUIManager.instance.ShowPanel("MainMenuPanel",0); 
		LTUIManager.instance.HidePanel("FirstLoadingPanel",true);
		for(int i=0;i<100;i++)
		{
			// coin, enemys and bloodEffect must equal a loaded prefab's asset name, and their
			// copies are keyed by that name rather than by a load path.
			GameObject coinPrefab = GetPrefabObj(coin);
			GameObject obj = (GameObject)Instantiate(coinPrefab, initLocation, Quaternion.identity);
			obj.name = coinPrefab.name;
			yield return 1;
			addObject(obj);
		}
		//添加怪物
		for(int j=0;j<enemys.Length;j++)
		{
			for(int i=0;i<10;i++)
			{
				GameObject enemyPrefab = GetPrefabObj(enemys[j]);
				GameObject obj = (GameObject)Instantiate(enemyPrefab, initLocation, Quaternion.identity);
				obj.name = enemyPrefab.name;
				yield return 1;
				addObject(obj);
			}
		}
		//添加血液效果
		for(int i=0;i<10;i++)
		{
			GameObject bloodEffectPrefab = GetPrefabObj(bloodEffect);
			GameObject obj = (GameObject)Instantiate(bloodEffectPrefab, initLocation, Quaternion.identity);
			obj.name = bloodEffectPrefab.name;
			yield return 1;
			addObject(obj);
		}
	}
	
	private GameObject GetPrefabObj(string name)
	{
		for(int i=0;i<prefabs_obj.Length;i++)
		{
			if(prefabs_obj[i].name.Equals(name))
			{
				return prefabs_obj[i];
			}
		}
		return null;
		
	}

	public void addObject(GameObject _obj) {
		// Once OnDisable clears trans, returned objects are destroyed instead of pooled.
		if(trans == null)
		{
			Destroy(_obj);
			_obj = null;
			return;
		}
		_obj.SetActive(false);
		_obj.transform.position = initLocation;
		_obj.transform.parent = trans;
		string _tag = _obj.name;
		if (dics.TryGetValue(_tag, out tmpList))
		{
			tmpList.Add(_obj);
		} else {
			tmpList = new List<GameObject>();
			tmpList.Add(_obj);
			dics.Add(_tag, tmpList);
		}
	}

	public GameObject getObject(string _tag) {
		GameObject obj;
		if (dics.TryGetValue(_tag, out tmpList) && tmpList.Count > 0)
		{
			obj = tmpList[0];
			tmpList.RemoveAt(0);
			return obj;
		}
		// Falls back to a fresh inactive instance only for a tag listed in prefabs; that instance
		// is not pooled until it is returned.
		for (int i = 0, len = prefabs.Length; i < len; i++)
		{
			if (prefabs[i].Equals(_tag))
			{
				obj = (GameObject)Instantiate(prefabs_obj[i], initLocation, Quaternion.identity);
				obj.name = prefabs[i];
				obj.SetActive(false);
				return obj;
			}
		}
		return null;
	}
	public GameObject getObjectRefrence(string _tag){
		// Returns the first pooled copy without removing it.
		if(dics.TryGetValue(_tag,out tmpList) && tmpList.Count>0){
			return tmpList[0];
		}
		return null;
	}
	
	public MaterialsInfo GetMaterialsInfo(GameObject parent)
	{
		for(int i=0;i<materialsInfo.Length;i++)
		{
			MaterialsInfo info = materialsInfo[i];
			if(info.parent.Equals(parent.name))
			{
				return info;
			}
		}
		return null;
	}
	void OnDisable(){
		trans =null;
	}
}
