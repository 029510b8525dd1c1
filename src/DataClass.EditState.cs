/*
 * Holds the shared edit-session state for the exhibition scenes. This covers room and seat
 * identifiers, flags for the menu, saving and editing, four layout-change flags, and one JSON
 * string per venue. Every member is a plain get/set over a private field with no checks, so any
 * value, null included, is stored as given. The iOS and Web IsSaveData bridges read and reset
 * these flags on the object that DataClass.Initialize returns.
 */
using UnityEngine;

public partial class DataClass
{


	//碑馆序号
	private string steleroomId;
	public string SteleroomId {
		get { return steleroomId; }
		set { steleroomId = value; }
	}


	//艺术馆序号
	private string artroomId;
	public string ArtroomId {
		get { return artroomId; }
		set { artroomId = value; }
	}

	//名家座椅
	private string masterChairData;
	public string MasterChairData {
		get { return masterChairData; }
		set { masterChairData = value; }
	}



	/// <summary>
	/// Both bridges' IsSaveData set this back to true before handing off the save decision.
	/// </summary>
	private bool isMenuOpen = true;
	//返回目录是否是开启的，默认值为true（CloserView 首次点击画作时需要打开菜单），打开为true，收回菜单栏为true，保存后为FALSE
	public bool IsMenuOpen {
		get { return isMenuOpen; }
		set { isMenuOpen = value; }
	}

	private bool isSaving;

	//由服务器返回缓存好数据后，设置IsSaving为true，让Unity进入缓存擦除阶段，
	public bool IsSaving {
		get { return isSaving; }
		set { isSaving = value; }
	}
	
	
	private bool isEditor = true;
	//是否在编辑状态下从返回服务器返回
	public bool IsEditor {
		get { return isEditor; }
		set { isEditor = value; }
	}
	
	/// <summary>
	/// The iOS IsSaveData ORs this flag with IsChangePicture, IsChangeFurn and IsChangeFW. If any
	/// is true it asks the native side to save; if none is, it loads the NullScenes scene.
	/// </summary>
	private bool isChangePhoto;
	//是否改变了相框布局
	public bool IsChangePhoto {
		get { return isChangePhoto; }
		set { isChangePhoto = value; }
	}
	
	private bool isChangePicture;
	//是否改变了挂画布局
	public bool IsChangePicture {
		get { return isChangePicture; }
		set { isChangePicture = value; }
	}

	private bool isChangeFurn;
	//是否改变了家具布局
	public bool IsChangeFurn {
		get { return isChangeFurn; }
		set { isChangeFurn = value; }
	}

	private bool isChangeFW;
	//是否更改过放置在场景上的模型
	public bool IsChangeFW {
		get { return isChangeFW; }
		set { isChangeFW = value; }
	}

	private string strPautJson;

	private string strMasterJson;

	private string strSteleJson;
	
	private string strArtJson;
	
	private string strTreeJson;
	
	private string strPhotoJson;


	//绘画艺术馆
	public string StrPautJson {
		get { return strPautJson; }
		set { strPautJson = value; }
	}
	//名家座椅
	public string StrMasterJson {
		get { return strMasterJson; }
		set { strMasterJson = value; }
	}
	//碑馆
	public string StrSteleJson {
		get { return strSteleJson; }
		set { strSteleJson = value; }
	}
	//名家艺术馆
	public string StrArtJson {
		get { return strArtJson; }
		set { strArtJson = value; }
	}
	//生命树
	public string StrTreeJson {
		get { return strTreeJson; }
		set { strTreeJson = value; }
	}
	//问候厅
	public string StrPhotoJson {
		get { return strPhotoJson; }
		set { strPhotoJson = value; }
	}

}
