/*
 * Sends either TakePicture or PressShutterButton to the camera, chosen by the command code given
 * at construction. Legacy models get the same UI lock and unlock around the call as property
 * writes. A busy device is passed to observers as a Warning and any other failure is sent with
 * code 1; execute returns true in every case.
 */
using CanonSDK.Camera;

namespace CanonSDK.Command
{
    public class TakePictureCommand : Command
    {
        private uint cameraCommand;
        /// <summary>
        /// Leaves cameraCommand at 0; execute sends a command only if that value equals one of the
        /// two constants it checks.
        /// </summary>
        public TakePictureCommand(CameraModel model) : base(model)
        {

        }

        public TakePictureCommand(CameraModel model, uint CameraCommand) : base(model)
        {
            this.cameraCommand = CameraCommand;
        }

        #region Command Members

        public override bool execute()
        {
            uint err = EDSDK.EDS_ERR_OK;
            bool forLegacy = false;
            if(this.model.isLegacy())
            {
                err = EDSDK.EdsSendStatusCommand(this.model.getCameraObject(), EDSDK.CameraState_UILock, 0);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    forLegacy = true;
                }
            }
            if (err == EDSDK.EDS_ERR_OK)
            {
                if (cameraCommand == EDSDK.CameraCommand_TakePicture)
                {
                    err = EDSDK.EdsSendCommand(this.model.getCameraObject(), EDSDK.CameraCommand_TakePicture, 0);
                }
                if (cameraCommand == EDSDK.CameraCommand_PressShutterButton)
                {
                    err = EDSDK.EdsSendCommand(this.model.getCameraObject(), EDSDK.CameraCommand_PressShutterButton, 1);
                }
            }
            if(forLegacy)
            {
                uint unlockErr = EDSDK.EdsSendStatusCommand(this.model.getCameraObject(), EDSDK.CameraState_UIUnLock, 0);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    // An unlock failure is reported only when the command itself succeeded.
                    err = unlockErr;
                }
            }
            if (err != EDSDK.EDS_ERR_OK)
            {
                if (err == EDSDK.EDS_ERR_DEVICE_BUSY)
                {
                    this.model.notifyObservers(commandName.Warning, (int)err);
                    return true;
                }
                this.model.notifyObservers(1, (int)err);
            }
            
            return true;
        }
        #endregion
    }
}
