using UnityEngine;
/// <summary>
/// 控制全局能够播放多个视频
/// </summary>
public class PlayerEvent : MonoBehaviour
{
    private DataClass _dataClass;

    void OnMouseDown()
    {
        Debug.Log("播放");
        _dataClass = DataClass.Initialize();
        // Only one video plays at a time: a different video that was playing is stopped and its
        // cover sprite is shown.
        if (_dataClass.PresentVideoHuaBan != this.gameObject && _dataClass.PresentVideoHuaBan != null)
        {
            _dataClass.PresentVideoHuaBan.transform.parent.GetComponent<MediaPlayerCtrl>().Stop();
            _dataClass.PresentVideoHuaBan.GetComponent<SpriteRenderer>().enabled = true;
        }
        // A click on a playing video stops it and resumes the music; otherwise the video plays and
        // the music pauses.
        if (this.gameObject.transform.parent.GetComponent<MediaPlayerCtrl>().GetCurrentState() == MediaPlayerCtrl.MEDIAPLAYER_STATE.PLAYING)
        {
            Debug.Log("停止");
            this.gameObject.transform.parent.GetComponent<MediaPlayerCtrl>().Stop();
            GameObject.Find("Audio Source").GetComponent<AudioSource>().Play();
            this.gameObject.GetComponent<SpriteRenderer>().enabled = true;
        }
        else {
            Debug.Log("播放2");
            this.gameObject.transform.parent.GetComponent<MediaPlayerCtrl>().m_ScaleValue = MediaPlayerCtrl.MEDIA_SCALE.SCALE_Y_TO_X;
            this.gameObject.transform.parent.GetComponent<MediaPlayerCtrl>().Play();
            GameObject.Find("Audio Source").GetComponent<AudioSource>().Pause();
            this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
        }
        _dataClass.PresentVideoHuaBan = this.gameObject;
        
    }
    void Update()
    {
        // When this video is stopped, ended or ready and is the last one tapped, the music restarts
        // if silent; a video stopped by another's tap leaves the music to that one. This runs every
        // frame for each video and also brings the cover back.
        if (this.gameObject.transform.parent.GetComponent<MediaPlayerCtrl>().GetCurrentState() == MediaPlayerCtrl.MEDIAPLAYER_STATE.STOPPED
            || this.gameObject.transform.parent.GetComponent<MediaPlayerCtrl>().GetCurrentState() == MediaPlayerCtrl.MEDIAPLAYER_STATE.END
            || this.gameObject.transform.parent.GetComponent<MediaPlayerCtrl>().GetCurrentState() == MediaPlayerCtrl.MEDIAPLAYER_STATE.READY)
        {
            if (!GameObject.Find("Audio Source").GetComponent<AudioSource>().isPlaying && DataClass.Initialize().PresentVideoHuaBan == this.gameObject)
            {
                GameObject.Find("Audio Source").GetComponent<AudioSource>().Play();
                this.gameObject.GetComponent<SpriteRenderer>().enabled = true;
            }
        }
    }
}
