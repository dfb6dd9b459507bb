/*
 * Reads the allowed-value description of camera properties from the SDK, stores each one in the
 * model and announces it with an UpdatePropertyList notification. On a legacy camera the UI is
 * locked around the read and unlocked afterward. Passing 0xFFFF reads a fixed series of eight
 * properties in order, stopping at the first failure.
 */
using System.Collections.Generic;



namespace CanonSDK.Command
{
    public class GetPropertyDescCommand : Command
    {
        /// <summary>
        /// Stored as int and cast to uint when used, so the all-properties request must be 65535;
        /// -1 would become 0xFFFFFFFF and be sent to the SDK as a single id.
        /// </summary>
        private int propertyID;
        //property id list
        private List<uint> propChecker;

        public GetPropertyDescCommand(Camera.CameraModel model, int propertyID)
            : base(model)
        {
            propChecker = new List<uint>();
            propChecker.Add(EDSDK.PropID_AEMode);
            propChecker.Add(EDSDK.PropID_ISOSpeed);
            propChecker.Add(EDSDK.PropID_MeteringMode);
            propChecker.Add(EDSDK.PropID_Av);
            propChecker.Add(EDSDK.PropID_Tv);
            propChecker.Add(EDSDK.PropID_ExposureCompensation);
            propChecker.Add(EDSDK.PropID_ImageQuality);
            propChecker.Add(EDSDK.PropID_BatteryLevel);
            propChecker.Add(EDSDK.PropID_WhiteBalance);
            this.propertyID = propertyID;
        }

        public override bool execute()
        {
            uint err = EDSDK.EDS_ERR_OK;
            // Set only when the lock succeeded, so an unlock is sent only for a lock that took
            // effect.
            bool isSDKLoaded = false;
            if (model.isLegacy())
            {
                err = EDSDK.EdsSendStatusCommand(model.getCameraObject(),
                    EDSDK.CameraState_UILock, 0);
                if (err == EDSDK.EDS_ERR_OK)
                {
                    isSDKLoaded = true;
                }
            }
            // If the lock failed, no property is read and the lock error is what gets reported.
            if (err == EDSDK.EDS_ERR_OK)
            {
                err = getPropertyDesc((uint)this.propertyID);
            }
            if (isSDKLoaded)
            {
                uint unlockErr = EDSDK.EdsSendStatusCommand(model.getCameraObject(),
                    EDSDK.CameraState_UIUnLock, 0);
                // The unlock error is kept only when the read succeeded, so the first failure
                // stays the reported one.
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = unlockErr;
                }
            }
            if (err != EDSDK.EDS_ERR_OK)
            {
                // Only the low 16 bits are compared, so busy codes carrying extra high bits still
                // count as busy. That case sends Warning and returns false, while other errors
                // send event code 1 and return true.
                if ((err & 0xFFFF) == EDSDK.EDS_ERR_DEVICE_BUSY)
                {
                    model.notifyObservers(commandName.Warning, (int)err);
                    return false;
                }
                model.notifyObservers(1, (int)err);
            }
            return true;

        }
         
        private uint getPropertyDesc(uint id)
        {
            uint err = EDSDK.EDS_ERR_OK;
            EDSDK.EdsPropertyDesc propertyDesc = new EDSDK.EdsPropertyDesc();

            // Each recursive call below passes a single property id, so it takes the
            // single-property path further down.
            if (id == 0xFFFF)
            {
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = getPropertyDesc(EDSDK.PropID_AEMode);
                }
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = getPropertyDesc(EDSDK.PropID_Tv);
                }
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = getPropertyDesc(EDSDK.PropID_Av);
                }
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = getPropertyDesc(EDSDK.PropID_ISOSpeed);
                }
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = getPropertyDesc(EDSDK.PropID_ExposureCompensation);
                }
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = getPropertyDesc(EDSDK.PropID_WhiteBalance);
                }
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = getPropertyDesc(EDSDK.PropID_MeteringMode);
                }
                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = getPropertyDesc(EDSDK.PropID_ImageQuality);
                }
                
                // Properties read before a failure are already stored and notified; only the first
                // failing error is returned.
                return err;
            }

            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsGetPropertyDesc(model.getCameraObject(),
                    id, out propertyDesc);

            }
            if (err == EDSDK.EDS_ERR_OK)
            {
                // The description is stored before the notification, so observers that read the
                // model on UpdatePropertyList find the new value in place.
                model.setPropertyDesc(id, propertyDesc);

            }
            if (err == EDSDK.EDS_ERR_OK)
            {
                model.notifyObservers(commandName.UpdatePropertyList, (int)id);
            }
            return err;
        }
    }
}
