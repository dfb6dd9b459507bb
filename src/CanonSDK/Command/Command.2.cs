using CanonSDK.Camera;

namespace CanonSDK.Command
{
    /// <summary>
    /// Base Class for Design Pattern "Command".
    /// </summary>
    public abstract class Command
    {
        /// <summary>
        /// Fixed at construction; each command acts on this one model.
        /// </summary>
        protected CameraModel model;

        /// <summary>
        /// Creates a new instance of Command.
        /// </summary>
        /// <param name="model">The model this command apply the command.</param>
        public Command(CameraModel model)
        {
            this.model = model;
        }

        /// <summary>
        /// Execute this command.
        /// </summary>
        public abstract bool execute();

    }

}
