/*
 * Stores int, float and string arrays in PlayerPrefs one element at a time. Keys are built as
 * name[i]. Int and string keys and values pass through MD5Code.Encode, while floats are stored
 * raw, so each getter works only with its matching setter. The static instance is assigned only
 * when Start runs.
 */
using System.IO;
using UnityEngine;
using System.Collections;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// UI层数据与数据库有关的数据相应的处理
/// 主要包括同已存储的数组进行操作
/// </summary>
public class UITools : MonoBehaviour 
{
	public static UITools instance;
	
	void Start () 
	{
		instance=this;
	}
	
	void Update () 
	{
	}

	/// <summary>
	/// Only indices 0 to Length-1 are written, so entries left from an earlier, longer array stay
	/// in prefs. For example, name "lv" with {5,7} writes the keys built from "lv[0]" and "lv[1]".
	/// </summary>
	public static void setIntArrayInPrefs(int[] array,string arrayName)
	{
		for(int i=0;i<array.Length;i++)
		{
			PlayerPrefs.SetString(MD5Code.Encode(arrayName+"["+i+"]"),MD5Code.Encode(""+array[i]));
		}
	}

	
	public static void setFloatArrayInPrefs(float[] array,string arrayName)
	{
		for(int i=0;i<array.Length;i++)
		{
			PlayerPrefs.SetFloat(arrayName+"["+i+"]",array[i]);
		}
	}
	
	
	public static void setStringArrayInPrefs(string[] array,string arrayName)
	{
		for(int i=0;i<array.Length;i++)
		{
			PlayerPrefs.SetString(MD5Code.Encode(arrayName+"["+i+"]"),MD5Code.Encode(array[i]));
		}
	}
	
		
	/// <summary>
	/// The length is not stored, so the caller supplies it. A missing entry falls back to the
	/// encoded "0" before it is decoded and parsed.
	/// </summary>
	public static int[] getIntArrayInPrefs(string arrayName,int arrLenght)
	{
		int[] tempArray=new int[arrLenght];
	 	for(int i=0;i<arrLenght;i++)
		{
			tempArray[i]=int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode(arrayName+"["+i+"]"),MD5Code.Encode(""+0))));
		}
		return tempArray;
	}
	
	
						
	public static float[] getFloatArrayInPrefs(string arrayName,int arrLenght)
	{
		float[] tempArray=new float[arrLenght];
	 	for(int i=0;i<arrLenght;i++)
		{
			tempArray[i]=PlayerPrefs.GetFloat(arrayName+"["+i+"]",0);
		}
		return tempArray;
	}
	
		
	public static string[] getStringArrayInPrefs(string arrayName,int arrLenght)
	{
		string[] tempArray=new string[arrLenght];
	 	for(int i=0;i<arrLenght;i++)
		{
			tempArray[i]=MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode(arrayName+"["+i+"]"),MD5Code.Encode("")));
		}
		return tempArray;
	}

    /// <summary>
    /// 使用MemoryStream进行序列化和反序列化的方法
    /// </summary>
    public object DeepCopy(object src) 
    {
        MemoryStream m = new MemoryStream();
        BinaryFormatter b = new BinaryFormatter();
        // Serialize leaves the stream at its end, so it is rewound before reading back. The source
        // graph must be serializable for BinaryFormatter.
        b.Serialize(m, src);
        m.Seek(0, SeekOrigin.Begin);
        object o = b.Deserialize(m);
        m.Close();

        return o;
    }

	public IEnumerator resetTween(TweenPosition tp, Vector3 fromP, Vector3 toP, float duration)
	{
		tp.Reset();
		tp.from=fromP;
		tp.to=toP;
		tp.duration=duration;
		tp.PlayForward();
		// Waiting for the duration lets a caller that yields on this coroutine continue once the
		// tween has had time to finish.
		yield return new WaitForSeconds(duration);
	}
	
}
