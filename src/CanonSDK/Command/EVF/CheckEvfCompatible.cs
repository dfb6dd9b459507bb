using System.Runtime.InteropServices;

using CanonSDK;
using CanonSDK.Camera;

namespace CanonSDK.Command.EVF
{
    /// <summary>
    /// EVF 기능 이용 가능 탑재 현재 출력처의 가부 
    /// </summary>
    public class CheckEvfCompatible : Command
    {
        public CheckEvfCompatible(CameraModel model) : base(model)
        {
        }

        public override bool execute()
        {
            uint err = 0;
            // 현재 EVF 모드 값을 가져오기
            uint outputDevice = model.getEvfMode();
            // EVF 기능 이용하지 않으면 
            if (outputDevice == 0)
            {
                // The camera is switched to EVF mode 1 only when it reports 0.
                outputDevice = 1;
                //카메라의 EVF 모드를 사용으로 설정
                err = EDSDK.EdsSetPropertyData(model.getCameraObject(), EDSDK.PropID_Evf_Mode, 0, Marshal.SizeOf(outputDevice), outputDevice);
            }
            
            // When the mode was already non-zero, err stays 0 and the check reports success.
            model.notifyObservers(commandName.EvfCheckCompatible, (int)err);
            return true;
        }
    }
}
