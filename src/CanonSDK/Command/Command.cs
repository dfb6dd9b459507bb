/*
 * Base camera command that holds the camera model; the default execute does nothing and returns
 * true.
 */
namespace CanonSDK.Command
{
    public class Command
    {
        protected Camera.CameraModel model;

        public Command(Camera.CameraModel Model)
        {
            model = Model;
        }

        public virtual bool execute()
        {
            bool returnValue = true;
            return returnValue;
        }

    }
}
