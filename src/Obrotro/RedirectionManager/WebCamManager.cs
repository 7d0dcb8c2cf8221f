/*
 * A manager that only hands its session id to its base constructor.
 */
namespace Obrotro.RedirectionManager
{
    public class WebCamManager : RedirectionManagerBase
    {
        public WebCamManager(uint sessionId) : base(sessionId)
        {
        }
    }
}
