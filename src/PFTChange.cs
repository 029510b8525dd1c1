/*
 * Toggles between the first-person rig and a third-person avatar chosen by the user's sex, and
 * moves the shared camera between them. The active body hands its position and facing to the one
 * being activated, so the player does not jump. If none of the three bodies is active, nothing
 * happens.
 */
using UnityEngine;
using UnityEngine.UI;

public class PFTChange : MonoBehaviour {

	public GameObject firstPlayer;
	public GameObject manPlayer;
	public GameObject womanPlayer;

	public EasyJoystick rightJoystick;

    public GameObject myCamera;

	public void ChangePlayer()
	{
        UserData _usrdata = UserData.Initialize();

        Debug.Log(_usrdata.Sex);

        if (firstPlayer.activeSelf)
		{
            // A sex of "m" or an empty string selects the man avatar; any other value selects the
            // woman avatar.
            if (_usrdata.Sex == "m" || _usrdata.Sex == string.Empty)
            {
                manPlayer.transform.position = firstPlayer.transform.position;
                // Only the yaw is copied, so the avatar stands upright even if the first-person
                // body was tilted.
                manPlayer.transform.eulerAngles = new Vector3(0, firstPlayer.transform.eulerAngles.y, 0);

                firstPlayer.SetActive(false);
                manPlayer.SetActive(true);
                // In third person the right stick is disabled, and the camera rides on the avatar
                // 1.5 up and 3 behind it, facing the same way.
                rightJoystick.enable = false;
                myCamera.transform.SetParent(manPlayer.transform);
                myCamera.transform.localPosition = new Vector3(0, 1.5f, -3f);
                myCamera.transform.eulerAngles = manPlayer.transform.eulerAngles;
            }
            else
            {
                womanPlayer.transform.position = firstPlayer.transform.position;
                womanPlayer.transform.eulerAngles = new Vector3(0, firstPlayer.transform.eulerAngles.y, 0);

                firstPlayer.SetActive(false);
                womanPlayer.SetActive(true);
                rightJoystick.enable = false;
                myCamera.transform.SetParent(womanPlayer.transform);
                myCamera.transform.localPosition = new Vector3(0, 1.5f, -3f);
                myCamera.transform.eulerAngles = womanPlayer.transform.eulerAngles;
                Debug.Log(myCamera.transform.localPosition);

            }
        }
        else if (manPlayer.activeSelf)
        {
            firstPlayer.transform.position = manPlayer.transform.position;
            firstPlayer.transform.eulerAngles = manPlayer.transform.eulerAngles;

            // In first person, child 0 carries the camera. Its local rotation is reset so the view
            // starts level, and the camera is placed on it at eye height 1.76.
            firstPlayer.transform.GetChild(0).localEulerAngles = Vector3.zero;
            firstPlayer.SetActive(true);
            manPlayer.SetActive(false);
            rightJoystick.enable = true;
            myCamera.transform.SetParent(firstPlayer.transform.GetChild(0));
            myCamera.transform.localPosition = new Vector3(0, 1.76f, 0);
        }
        else if (womanPlayer.activeSelf)
        {
            firstPlayer.transform.position = womanPlayer.transform.position;
            firstPlayer.transform.eulerAngles = womanPlayer.transform.eulerAngles;

            firstPlayer.transform.GetChild(0).localEulerAngles = Vector3.zero;
            firstPlayer.SetActive(true);
            womanPlayer.SetActive(false);
            rightJoystick.enable = true;
            myCamera.transform.SetParent(firstPlayer.transform.GetChild(0));
            myCamera.transform.localPosition = new Vector3(0, 1.76f, 0);
        }
    }

}
