// Stand-in for the EasyMovieTexture video player (not on these machines): keeps the file, the scale
// and the play state; no frames are decoded.
using UnityEngine;

public class MediaPlayerCtrl : MonoBehaviour
{
    public enum MEDIAPLAYER_STATE { NOT_READY, READY, END, PLAYING, PAUSED, STOPPED, ERROR }

    public enum MEDIA_SCALE { SCALE_X_TO_Y, SCALE_X_TO_Z, SCALE_Y_TO_X, SCALE_Y_TO_Z, SCALE_Z_TO_X, SCALE_Z_TO_Y, SCALE_X_TO_Y_2 }

    public string m_strFileName = string.Empty;
    public MEDIA_SCALE m_ScaleValue;
    MEDIAPLAYER_STATE state = MEDIAPLAYER_STATE.NOT_READY;

    public void Play() { state = MEDIAPLAYER_STATE.PLAYING; }
    public void Stop() { state = MEDIAPLAYER_STATE.STOPPED; }
    public MEDIAPLAYER_STATE GetCurrentState() => state;

    public override string ToString() => "MediaPlayerCtrl(" + state + " " + m_strFileName + ")";
}
