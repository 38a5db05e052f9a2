// Stand-in for the IGAWorks LiveOps popup listener types: there is no Java side here, so the
// wrapper only carries the game's listener.
namespace IgaworksUnityAOS
{
    public interface IgawLiveOpsPopupUnityEventListener
    {
    }

    public class AJPLiveOpsPopupUnityEventListener
    {
        public AJPLiveOpsPopupUnityEventListener(IgawLiveOpsPopupUnityEventListener listener) {
        }
    }
}
