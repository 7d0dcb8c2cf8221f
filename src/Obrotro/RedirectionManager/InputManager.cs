/*
 * Binds a session id to the base manager and adds no behaviour of its own.
 */
namespace Obrotro.RedirectionManager
{
    public class InputManager : RedirectionManagerBase
    {
        public InputManager(uint sessionId) : base(sessionId)
        {
        }
    }
}
