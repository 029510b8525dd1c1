/*
 * Stores the signed-in user's identity and tour settings as plain strings, filled in two batches.
 * setUserData writes the id, sex and book, and setDetailData writes the eleven tour fields. Each
 * setter and property overwrites without checks, so null or empty values are kept as given.
 */
using UnityEngine;

public partial class UserData
{
	private string userId;
	private string sex;
	private string book;
	private string artworkid;			//sp 艺术品提单号
	private string istourist;			//游客类型
	private string istry;          //试用标识
	private string tourisExpo;			//指定游次类型
	private string expoName;			//游览展馆名称
	private string expoBackImg;		//全局背景图
	private string musicName;			//背景音乐
	private string navMenuColor;		//导航背景颜色
	private string artRoomName;		//艺术馆名称
	private string steleRoomName;	//碑馆名称
	private string treeModelName;	//树林名称
	
	private int isLog = 1;

	/// <summary>
	/// Only these three fields change; the tour fields keep whatever setDetailData last wrote.
	/// </summary>
	public void setUserData(string userId,string sex,string book){
		this.userId = userId;
		this.sex = sex;
		this.book = book;

	}

	/// <summary>
	/// All eleven parameters are strings assigned by position, so passing them in another order
	/// still compiles but fills the wrong fields.
	/// </summary>
	public void setDetailData(string artworkid,string istourist,string istry,string tourisExpo,
	                          string expoName,string expoBackImg,string musicName,
	                          string navMenuColor,string artRoomName,string steleRoomName,
	                          string treeModelName){
		this.artworkid = artworkid;
		this.istourist = istourist;
		this.istry = istry;
		this.tourisExpo = tourisExpo;
		this.expoName = expoName;
		this.expoBackImg = expoBackImg;
		this.musicName = musicName;
		this.navMenuColor = navMenuColor;
		this.artRoomName = artRoomName;
		this.steleRoomName = steleRoomName;
		this.treeModelName = treeModelName;
	}
	
	//属性
	public string UserId {
		get { return userId; }
		set { userId = value; }
	}
	
	/// <summary>
	/// FTChange reads this: "m" or an empty string shows the man avatar, and anything else shows
	/// the woman. ThirdPlayerInfo writes "m" or "f" here.
	/// </summary>
	public string Sex {
		get { return sex; }
		set { sex = value; }
	}
	
	public string Book {
		get { return book; }
		set { book = value; }
	}

	//艺术品提单号
	public string Artworkid {
		get { return artworkid; }
		set { artworkid = value; }
	}
				
	//游客类型
	public string Istourist {
		get { return istourist; }
		set { istourist = value; }
	}

	//试用标识
	public string Istry {
		get { return istry; }
		set { istry = value; }
	}

	//指定游览的展馆次序
	public string TourisExpo {
		get { return tourisExpo; }
		set { tourisExpo = value; }
	}

	//游览展馆名称
	public string ExpoName {
		get { return expoName; }
		set { expoName = value; }
	}
	
	//全局背景图
	public string ExpoBackImg {
		get { return expoBackImg; }
		set { expoBackImg = value; }
	}

	//背景音乐
	public string MusicName {
		get { return musicName; }
		set { musicName = value; }
	}

	//导航背景颜色
	public string NavMenuColor {
		get { return navMenuColor; }
		set { navMenuColor = value; }
	}


	//艺术馆名称
	public string ArtRoomName {
		get { return artRoomName; }
		set { artRoomName = value; }
	}

	//碑馆名称	
	public string SteleRoomName {
		get { return steleRoomName; }
		set { steleRoomName = value; }
	}
	
	//树林名称
	public string TreeModelName {
		get { return treeModelName; }
		set { treeModelName = value; }
	}

}
