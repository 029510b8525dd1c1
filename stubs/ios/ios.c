/* Stand-in for the iOS app's native side (not on these machines): every function that IOSInterface
   and ReturnEvent import, each printing its name and argument. */
#include <stdio.h>

#define NATIVE(name) void name(const char *arg) { printf("ios: " #name "(%s)\n", arg ? arg : ""); fflush(stdout); }

NATIVE(_OpenUserList)
NATIVE(_OpenChatRoom)
NATIVE(_ThumbUp)
NATIVE(_OpenShare)
NATIVE(_OpenButton)
NATIVE(_Finish)
NATIVE(_GetUserData)
NATIVE(_OpenPhotoFrameList)
NATIVE(_OpenPictureList)
NATIVE(_OpenMessage)
NATIVE(_IsSaveData)
NATIVE(_OpenArtInfo)
NATIVE(_OpenMall)
NATIVE(_GoToExpo)
NATIVE(_SaveOk)
NATIVE(_SaveFailure)
NATIVE(_Return)
