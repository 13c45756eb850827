/*
 * Keeps a consumable's data and stores its count in PlayerPrefs under id plus "_amount", with key
 * and value passed through MD5Code.Encode and read back with Decode and int.Parse; the property
 * and both static helpers share that key.
 */
using UnityEngine;

/// <summary>
/// 消耗品项目
/// </summary>
[System.Serializable]
public class ConsumerItem 
{

	[SerializeField]
	public string id;
	
	[SerializeField]
	public string name ;

	[SerializeField]
	public string description;

	[SerializeField]
	public int price;

	[SerializeField]
	public int quantity=1;		//必须大于0

	/// <summary>
	/// 设置或获取此消耗品的当前数量
	/// </summary>
	public int Amount{
		get{ 
			// A key never stored falls back to the encoded "0", so an unsaved item reads as 0.
			return int.Parse(MD5Code.Decode(PlayerPrefs.GetString(MD5Code.Encode(id+"_amount"),MD5Code.Encode("0") ))); 
		}
		set{
			PlayerPrefs.SetString(MD5Code.Encode(id+"_amount"),MD5Code.Encode(""+value));
	   	}
	} 

	/// <summary>
	/// 根据物品ID增加指定数量
	/// </summary>
	public static void AddAmountById(string _id,int _amount){ 
		// Adds to the stored count: stored 3 plus -1 saves 2.
		int _count = int.Parse(MD5Code.Decode(PlayerPrefs.GetString( MD5Code.Encode(_id+"_amount" ),MD5Code.Encode("0")))) + _amount;
		PlayerPrefs.SetString( MD5Code.Encode(_id+"_amount"), MD5Code.Encode("" + _count));
	}

	/// <summary>
	/// 根据ID取得此物品的数量
	/// </summary>
	public static int GetAmountById(string _id){
			return int.Parse(MD5Code.Decode(PlayerPrefs.GetString( MD5Code.Encode(_id+"_amount"),MD5Code.Encode("0"))) );
	} 
 

}
