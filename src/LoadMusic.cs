/*
 * Plays background music from a URL and caches each downloaded clip in DataClass.AudioData under
 * that URL. A cached clip plays at once. Otherwise loadMusicData downloads the clip, caches it and
 * plays it looped. After a download, whether or not it succeeded, PavTest.Ha and
 * PPlayerInfo.MyStart are called on the OnLine object. The cached path does not make these calls.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoadMusic : MonoBehaviour {
    public AudioSource audio;
    private DataClass _dataClass;

    public void loadMusic(string url) {
        _dataClass = DataClass.Initialize();
        if (_dataClass.AudioData.ContainsKey(url))
        {
            PlayClip(_dataClass.AudioData[url]);
        }
        else
        {
            StartCoroutine(loadMusicData(url));
        }
        
    }

    /// <summary>
    /// 加载音乐
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    IEnumerator loadMusicData(string url)
    {
        Debug.Log("加载音乐      "+ url);

        //申明一个WWW指向音乐数据所在的位置
        WWW www = new WWW(url);

        //先让协程等下WWW返回数据，否则执行到下面数据为初始化的状态
        yield return www;
        if (www.error == null)
        {
            audio.clip = www.audioClip;
            _dataClass.AudioData.Add(url, www.audioClip);
            audio.playOnAwake = true;
            audio.loop = true;
            audio.Play();
        }
        // Runs whether or not the download succeeded.
        GameObject.Find("OnLine").GetComponent<PavTest>().Ha();
        GameObject.Find("OnLine").GetComponent<PPlayerInfo>().MyStart();
    }

    private void PlayClip(AudioClip audioData)
    {
        audio.clip = audioData;
        audio.playOnAwake = true;
        audio.loop = true;
        audio.Play();
    }

    /// <summary>
    /// Resumes the current clip; PauseMusic below pauses it. Both ignore their string argument.
    /// </summary>
    public void PlayMusic(string str)
    {
        Debug.Log("播放音乐");
        audio.Play();
    }

    public void PauseMusic(string str)
    {
        Debug.Log("暂停音乐");
        audio.Pause();
    }
}
