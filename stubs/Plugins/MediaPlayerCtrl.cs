// Stand-in for the EasyMovieTexture video player (not on these machines): keeps the file, the scale
// and the play state; no frames are decoded.
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
    public enum MEDIAPLAYER_STATE { NOT_READY, READY, END, PLAYING, STOPPED }

    public enum MEDIA_SCALE { SCALE_Y_TO_X }

    public string m_strFileName = string.Empty;
    public MEDIA_SCALE m_ScaleValue;
    MEDIAPLAYER_STATE state = MEDIAPLAYER_STATE.NOT_READY;

    public void Play() { state = MEDIAPLAYER_STATE.PLAYING; }
    public void Stop() { state = MEDIAPLAYER_STATE.STOPPED; }
    public MEDIAPLAYER_STATE GetCurrentState() => state;

    public override string ToString() => "MediaPlayerCtrl(" + state + " " + m_strFileName + ")";
}
