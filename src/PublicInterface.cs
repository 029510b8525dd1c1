/*
 * Receives string payloads by method name, but every body is empty, so each call returns without
 * effect.
 */
using UnityEngine;

public class PublicInterface : MonoBehaviour
{
	public void TextureBase (string textureBaseData)
	{
	}
	
	public void PicBase (string picBaseData)
	{
	}

	public void ModelURL (string url)
	{
	}

	public void PhotoFrameBase (string photoFrameBaseData)
	{
	}

	public void JsonData (string jsonData){
	}
}
