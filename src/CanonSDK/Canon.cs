/*
 * Wraps EDSDK start-up and shutdown, tracking in isLoadSDK whether the SDK is initialized, and
 * counts connected cameras.
 */
using System;
using CanonSDK;
namespace CanonSDK
{
    public class Canon
    {
        public bool isLoadSDK =false;
       

        /// <summary>
        /// 시동하고 라이브러리 초기화 
        /// </summary>
        /// <returns></returns>
        public uint StartSDK()
        {
                     
            uint err = EDSDK.EdsInitializeSDK();
            // isLoadSDK is set only on success.
            if (err == EDSDK.EDS_ERR_OK)
            {
                isLoadSDK = true;
            }
            return err;
        }
        public void InitCam()
        {

            // The result is ignored and isLoadSDK is left unchanged, unlike StartSDK.
            EDSDK.EdsInitializeSDK();
        }
        /// <summary>
        /// 시작 Function,카메라 취득
        /// </summary>
        /// <returns></returns>
        public int CameraCount()
        {
            uint err = 0;
            int cameraCount = 0;

            IntPtr cameraList = IntPtr.Zero;
            // Returns 0 both when no camera is connected and when EdsGetCameraList fails; err is
            // not returned, so callers cannot tell these apart.
            err = EDSDK.EdsGetCameraList(out cameraList);
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsGetChildCount(cameraList, out cameraCount);
                if (cameraCount == 0) err = EDSDK.EDS_ERR_DEVICE_NOT_FOUND;
                EDSDK.EdsRelease(cameraList);
            }
            return cameraCount;
        
        }
        /// <summary>
        /// 종료의 Function
        /// </summary>
        /// <returns></returns>
        public uint StopSDK()
        {
            uint err = EDSDK.EdsTerminateSDK();
            // isLoadSDK stays true if termination fails.
            if(err== EDSDK.EDS_ERR_OK)
            {
                isLoadSDK = false;
            }
            return err;
        }
    }
}
